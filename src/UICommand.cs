/*
 * Ties one command key to its menu items and tool buttons. Each click on a registered invoker runs
 * the ExecuteBeforeEvent subscribers first and then the execute handler, always passing this
 * command. Setting Enabled pushes the value to every invoker, and Update asks the update handler
 * to recompute it. An invoker added after Enabled was set keeps its own state until the next
 * assignment, because AddInvokerCore does not copy the flag to it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TmCommander
{
    /// <summary>
    /// A named command with the menu items and tool buttons that invoke it.
    /// </summary>
    public class UICommand
    {
        public delegate void ExecuteHandler(UICommand pCommand);
        public delegate void UpdateHandler(UICommand pCommand);

        #region Fields
        readonly string mCommandKey;
        readonly ExecuteHandler mExecuteHandler;
        readonly UpdateHandler mUpdateHandler;
        readonly List<ToolStripItem> mInvokers = new List<ToolStripItem>();
        /// <summary>
        /// Starts true, the same default a new ToolStripItem has.
        /// </summary>
        bool mEnabled = true;
        #endregion

        #region Constructors
        public UICommand(string pCommandKey, ExecuteHandler pExecuteHandler, UpdateHandler pUpdateHandler) {
            mCommandKey = pCommandKey;
            mExecuteHandler = pExecuteHandler;
            mUpdateHandler = pUpdateHandler;
        }
        #endregion

        #region Properties
        public string CommandKey {
            get { return mCommandKey; }
        }

        public bool Enabled {
            get { return mEnabled; }
            // Writes to every invoker even when the value has not changed.
            set {
                mEnabled = value;
                foreach (ToolStripItem invoker in mInvokers) {
                    invoker.Enabled = value;
                }
            }
        }
        #endregion

        #region Events
        public event ExecuteHandler ExecuteBeforeEvent;
        #endregion

        #region Methods
        public void AddInvoker(ToolStripMenuItem pMenuItem) {
            AddInvokerCore(pMenuItem);
        }

        public void AddInvoker(ToolStripButton pButton) {
            AddInvokerCore(pButton);
        }

        public void AddInvokers(ToolStripMenuItem pMenuItem, ToolStripButton pButton) {
            AddInvoker(pMenuItem);
            AddInvoker(pButton);
        }

        /// <summary>
        /// Runs the update handler, which sets Enabled.
        /// </summary>
        public void Update() {
            mUpdateHandler(this);
        }

        void AddInvokerCore(ToolStripItem pInvoker) {
            mInvokers.Add(pInvoker);
            // Adding the same item twice subscribes its Click twice, so one click would then
            // execute the command twice.
            pInvoker.Click += new EventHandler(Invoker_Click);
        }

        void Invoker_Click(object sender, EventArgs e) {
            // The before-event runs first, then the execute handler;
            // CommandRunsItsBeforeHandlerFirstAndFollowsItsUpdate checks this order.
            if (ExecuteBeforeEvent != null) {
                ExecuteBeforeEvent(this);
            }
            mExecuteHandler(this);
        }
        #endregion
    }
}
