/*
 * Holds the application-wide state: the settings, the parsed configuration document, the chosen
 * graphic with its queue configuration, a monitor, a job, and the UI commands whose enabled state
 * is refreshed on each Application.Idle. The calls run in this order: AddServices loads the
 * settings and registers the commands, LoadConf reads the configuration file and asks the user to
 * pick a graphic, and OnMainFormLoad creates the monitor and job and builds live restrictions from
 * the parsed queues. Changing the graphic stops the monitor, reloads the queues from the same
 * document and rebuilds the restrictions, with begin and end notifications to the main form. Close
 * breaks the job and stops the monitor.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using SSH.Eula.Util;
using SSH.Eula.AF;
using SSH.Eula.AF.WinForms;
using SSH.Eula.TmsClient;
using SSH.Eula.TmsClient.HiLevel;
using SSH.Eula.Util.Xml;
using SSH.TmCommander.Common;
using TmCommander.Model;
using TmCommander.Forms;
using Graphic = TmCommander.Model.Graphic;


namespace TmCommander
{
    public class AppShell : AppShellWF
    {
        public AppShell()
        {
            // Instance returns the most recently constructed shell, since each constructor
            // overwrites the static field.
            msInstance = this;
        }

        public static AppShell Instance { get { return msInstance; } }
        public float DpiX { get; set; }
        public AppSettings AppSettings { get { return mAppSettings; } }
        public XmlDocument ConfDoc { get { return _confDoc; } }
        public int CustomerCode { get { return _customerCode; } }
        public int CommandResultInSec { get { return _commandResultInSec; } }
        public Model.Graphic Graphic { get { return mGraphic; } }
        public UICommandService UICommandService { get { return mUICommandService; } }
        public TraceFileService TraceFileService
        {
            get { return _traceFileService; }
            // The value is registered in the service container before it is stored, so FindService
            // can also locate it.
            set { AddService(value); _traceFileService = value; }
        }
        internal IMainFormService MainFormService
        {
            get
            {
                // The lookup is lazy; while no service is registered the result stays null and the
                // lookup is repeated on each access.
                if (mMainFormService == null)
                    mMainFormService = FindService<IMainFormService>();
                return mMainFormService;
            }
            set
            {
                AddService<IMainFormService>(value);
                mMainFormService = value;
            }
        }
        public MonitorConf MonitorConf { get { return mMonitorConf; } }
        internal Model.Monitor Monitor { get { return mMonitor; } }
        internal RestrCollection RestrCollection { get { return mRestrCollection; } }
        internal Job Job { get { return mJob; } }
        internal bool IsConfSigned { get { return mIsConfSigned; } }

        internal void AddServices()
        {
            mAppSettings = new AppSettings();
            mAppSettings.Init();
            mAppSettings.LoadSettings();
            // The command handlers refer to mJob, which exists only after OnMainFormLoad.
            AddUICommands();
        }

        internal void OnMainFormLoad()
        {
            mMonitor = new Model.Monitor();
            mJob = new Job();
            // BuildRestrCollection reads mRestrConfCollection, so LoadConf must have completed
            // before the main form loads.
            BuildRestrCollection();
            mMonitor.Start();
            // Idle is hooked only after mJob is created, so the command update callbacks never run
            // before the job exists.
            Application.Idle += new EventHandler(OnIdle);
        }

        void OnIdle(object sender, EventArgs args)
        {
            mUICommandService.UpdateCommands();
        }

        internal void OnMainFormClose()
        {
            this.Close();
        }

        /// <summary>
        /// Both fields are nulled after shutdown, so the second call, from form close and then from
        /// disposal, does nothing.
        /// </summary>
        void Close()
        {
            if (mJob != null)
            {
                mJob.Break();
                mJob = null;
            }
            if (mMonitor != null)
            {
                mMonitor.Stop();
                mMonitor = null;
            }
        }

        internal void LoadConf()
        {
            string fileName = CommonFns.ConfigFileFullName;
            Stream input = null;
            if (File.Exists(fileName))
                input = File.OpenRead(fileName);
            // A missing file leaves input null and raises an exception naming the expected path.
            if (input == null)
                throw new Exception(fileName + " not found");
            _confDoc = new XmlDocument();
            try
            {
                _confDoc.Load(input);
            }
            finally
            {
                // The stream is released even when the XML fails to parse.
                input.Dispose();
            }
            LoadConfCore();
            // The signature check runs after parsing; its result is what RunJob tests before
            // starting a job.
            mIsConfSigned = CommonFns.VerifyConfig();
        }
        void LoadConfCore()
        {
            XmlNode root = _confDoc.SelectSingleNode("/root");
            XmlNode commonNode = root.SelectSingleNode("common");
            // Without a common element the field initializers stay in effect: protection on,
            // customer code 0, 15 seconds.
            if (commonNode != null)
            {
                _isProtection = XmlFns.ReadAttribute<bool>(commonNode, "protection", true);
                _customerCode = XmlFns.ReadAttribute<int>(commonNode, "customerCode", 0);
                _commandResultInSec = XmlFns.ReadAttribute<int>(commonNode, "commandResultInSec", 15);
                // Values below two are raised to two, so a configured 0 or 1 becomes 2.
                if (_commandResultInSec < 2)
                    _commandResultInSec = 2;
            }
            XmlNode monitorNode = root.SelectSingleNode("monitor");
            // Neither lookup is checked for null, so the monitor element and its checkedValue
            // child must be present.
            XmlNode checkedValueNode = monitorNode.SelectSingleNode("checkedValue");
            mMonitorConf = new MonitorConf(ShortTagId.Parse(XmlFns.ReadAttribute(checkedValueNode, "powerAddress")));
            mMonitorConf.Measure = XmlFns.ReadAttribute(checkedValueNode, "measure");
            mMonitorConf.Title = XmlFns.ReadAttribute(checkedValueNode, "title");
            Graphic graphic;
            // Cancelling the choice, or a configuration with no graphics, aborts loading with an
            // empty-message AbortException.
            if (!TryChoiceGraphic(out graphic))
                throw new AbortException("");
            LoadGraphic(graphic);
        }

        bool TryChoiceGraphic(out Graphic pGraphic)
        {
            pGraphic = null;
            XmlNode root = _confDoc.SelectSingleNode("/root");
            if (root == null)
                return false;
            // Each graphics/graphic element yields one Graphic offered in the choice dialog.
            XmlNodeList graphicNodes = root.SelectNodes("graphics/graphic");
            if (graphicNodes == null || graphicNodes.Count == 0)
                return false;
            List<Graphic> graphicCollection = new List<Graphic>();
            int id;
            string title, measure, queueName1Title, queueName2Title;
            foreach (XmlNode graphicNode in graphicNodes)
            {
                id = XmlFns.ReadAttribute<int>(graphicNode, "id");
                title = XmlFns.ReadAttribute(graphicNode, "title");
                measure = XmlFns.ReadAttribute(graphicNode, "measure");
                // When a graphic omits the queue column titles, these built-in defaults are used.
                queueName1Title = XmlFns.ReadAttribute<string>(graphicNode, "queueName1Title", "Центр питания (РЭС)");
                queueName2Title = XmlFns.ReadAttribute<string>(graphicNode, "queueName2Title", "Название ПС");
                graphicCollection.Add(new Graphic(id, title, measure, queueName1Title, queueName2Title));
            }
            if (!GraphicChoiceForm.Execute(graphicCollection, out pGraphic))
                return false;
            return true;
        }

        void LoadGraphic(Graphic pGraphic)
        {
            XmlNode root = _confDoc.SelectSingleNode("/root");
            XmlNodeList graphicNodes = root.SelectNodes("graphics/graphic");
            int id;
            // The first element whose id equals the chosen one is loaded; if none matches,
            // mGraphic and the queues are left unchanged.
            foreach (XmlNode graphicNode in graphicNodes)
            {
                id = XmlFns.ReadAttribute<int>(graphicNode, "id");
                if (id.Equals(pGraphic.Id))
                {
                    LoadGraphicCore(pGraphic, graphicNode);
                    return;
                }
            }
        }

        void LoadGraphicCore(Graphic pGraphic, XmlNode pGraphicNode)
        {
            mGraphic = pGraphic;
            // The collection is reused across graphic changes and cleared so that queues of the
            // previous graphic do not remain.
            if (mRestrConfCollection == null)
                mRestrConfCollection = new RestrConfCollection();
            else
                mRestrConfCollection.Clear();
            XmlNodeList queueNodes = pGraphicNode.SelectNodes("queues/queue");
            if (queueNodes != null && queueNodes.Count > 0)
            {
                XmlNodeList itemNodes;
                int num;
                string name1, name2;
                RestrConf restrConf;
                foreach (XmlNode queueNode in queueNodes)
                {
                    num = XmlFns.ReadAttribute<int>(queueNode, "num");
                    name1 = XmlFns.ReadAttribute<string>(queueNode, "name1");
                    name2 = XmlFns.ReadAttribute<string>(queueNode, "name2");
                    // AddRestriction returns the queue's configuration, and the item elements
                    // under that queue are appended to it.
                    restrConf = mRestrConfCollection.AddRestriction(num, name1, name2);
                    itemNodes = queueNode.SelectNodes("item");
                    foreach (XmlNode itemNode in itemNodes)
                        restrConf.Items.Add(ParseRestrItemNode(itemNode));
                }
            }
        }

        static RestrItemConf ParseRestrItemNode(XmlNode pNode)
        {
            int thread = XmlFns.ReadAttribute<int>(pNode, "thread");
            string commandAddress = XmlFns.ReadAttribute(pNode, "commandAddress");
            ShortTagId commandTagId;
            // The TryParse result is ignored, so an unparsable command address still produces an
            // item with whatever tag TryParse returned.
            ShortTagId.TryParse(commandAddress, out commandTagId);
            string powerAddress = XmlFns.ReadAttribute(pNode, "powerAddress");
            ShortTagId powerTagId;
            // Power comes either from a tag address or, failing that, from a fixed powerValue; for
            // example, an empty powerAddress with powerValue "12.5" gives a fixed 12.5, and an
            // absent powerValue gives 0.0.
            if (!String.IsNullOrEmpty(powerAddress) && ShortTagId.TryParse(powerAddress, out powerTagId))
                return new RestrItemConf(commandTagId, powerTagId, thread);
            return new RestrItemConf(commandTagId, DbValueConvert.ToDouble(XmlFns.ReadAttribute(pNode, "powerValue"), 0.0), thread);
        }

        void BuildRestrCollection()
        {
            mRestrCollection = new RestrCollection();
            Restr restr;
            foreach (RestrConf restrConf in mRestrConfCollection)
            {
                restr = new Restr(restrConf);
                mRestrCollection.Add(restr);
            }
            // Complete is called only after every restriction has been added.
            mRestrCollection.Complete();
        }

        void AddUICommands()
        {
            // Each command pairs an execute handler with an update handler that sets Enabled from
            // the current job state on idle.
            UICommandService.AddCommand("JOB_NEW", new UICommand.ExecuteHandler(delegate(UICommand cmd) { mJob.New(); }),
                delegate(UICommand cmd) { cmd.Enabled = mJob.IsSubjectOfNew; }
            );
            UICommandService.AddCommand("JOB_RUN", new UICommand.ExecuteHandler(delegate(UICommand cmd) { RunJob(); }),
                delegate(UICommand cmd) { cmd.Enabled = mJob.IsSubjectOfRun; }
            );
            UICommandService.AddCommand("JOB_BREAK", new UICommand.ExecuteHandler(delegate(UICommand cmd) { mJob.Break(); }),
                delegate(UICommand cmd) { cmd.Enabled = mJob.IsSubjectOfBreak; }
            );
            // The graphic can be changed only while no job has been created.
            UICommandService.AddCommand("TRY_CHANGE_GRAPHIC", new UICommand.ExecuteHandler(delegate(UICommand cmd) { TryChangeGraphic(); }),
                delegate(UICommand cmd) { cmd.Enabled = !mJob.IsJobCreated; }
            );
            // The update handler is empty, so SHOW_ITEMS keeps whatever enabled state it started
            // with.
            UICommandService.AddCommand("SHOW_ITEMS", new UICommand.ExecuteHandler(delegate(UICommand cmd) { ItemsForm.ShowItems(); }),
                delegate(UICommand cmd) { }
            );
        }

        void RunJob()
        {
            // Dummy mode skips both checks; otherwise the configuration must be signed and, with
            // protection on, FindInterfaceKeyXxx must succeed.
            if (!mAppSettings.IsDummy)
            {
                if (!mIsConfSigned)
                {
                    MessageBoxFns.Show("Конфигурация не подписана");
                    return;
                }
                if (_isProtection && !UtilFns.FindInterfaceKeyXxx())
                {
                    MessageBoxFns.Show("Аппаратный ключ не найден");
                    return;
                }
            }
            if (mJob != null)
                mJob.Run();
        }

        void TryChangeGraphic()
        {
            Graphic graphic;
            if (!TryChoiceGraphic(out graphic))
                return;
            // Picking the graphic already shown changes nothing.
            if (graphic.Id == mGraphic.Id)
                return;
            // The monitor is stopped first and restarted last so it does not run while
            // mRestrCollection is being replaced between the main form's begin and end
            // notifications.
            mMonitor.Stop();
            MainFormService.ChangeGraphicBegin();
            LoadGraphic(graphic);
            BuildRestrCollection();
            MainFormService.ChangeGraphicEnd();
            mMonitor.Start();
        }

        public bool HasChanges()
        {
            return false;
        }

        public void ToggleObject(RestrItem pItem)
        {
            // Only On and Off are flipped; any other state leaves os Undefined and the method does
            // nothing.
            ObjectState os = ObjectState.Undefined;
            switch (pItem.ObjectState)
            {
                case ObjectState.On:
                    os = ObjectState.Off;
                    break;
                case ObjectState.Off:
                    os = ObjectState.On;
                    break;
            }
            if (os != ObjectState.Undefined)
            {
                // In dummy mode the new state is written straight to the item, with no protection
                // check, confirmation or connection.
                if (mAppSettings.IsDummy)
                {
                    pItem.WriteValues(os, null);
                    return;
                }
                if (_isProtection && !UtilFns.FindInterfaceKeyXxx())
                {
                    MessageBoxFns.Show("Аппаратный ключ не найден");
                    return;
                }
                // The confirmation dialog defaults to the second button, so accepting it requires
                // an explicit Yes.
                DialogResult dr = MessageBox.Show((os.Equals(ObjectState.Off) ? "Отключить." : "Включить.")
                        + " Подтверждаете операцию?",
                    pItem.ObjectName,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2
                );
                if (dr != System.Windows.Forms.DialogResult.Yes)
                    return;
                // A connection is opened for each command and disposed after it is sent.
                using (TmConnectionService cs = new TmConnectionService())
                {
                    cs.EnsureConnected();
                    TmFns.CommandObject(cs.Connection, pItem, os);
                }
            }
        }

        protected override void ProtectedDispose()
        {
            // Disposal stops the job and monitor before the base cleanup runs.
            Close();
            base.ProtectedDispose();
        }

        static AppShell msInstance;
        readonly object mLockObject = new object();
        readonly UICommandService mUICommandService = new UICommandService();
        IMainFormService mMainFormService;
        AppSettings mAppSettings;
        XmlDocument _confDoc;
        Model.Graphic mGraphic;
        MonitorConf mMonitorConf;
        RestrConfCollection mRestrConfCollection;
        RestrCollection mRestrCollection;
        Model.Monitor mMonitor;
        Job mJob;
        bool mIsConfSigned;
        /// <summary>
        /// Protection stays on unless the configuration explicitly turns it off.
        /// </summary>
        bool _isProtection = true;
        int _customerCode;
        /// <summary>
        /// Holds the default timeout used when the configuration does not set one.
        /// </summary>
        int _commandResultInSec = 15;
        TraceFileService _traceFileService;
    }
}
