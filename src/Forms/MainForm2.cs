/*
 * Runs the main window: a grid of restriction queues, the items of the current queue, the
 * monitored power, and a panel that runs and watches a switching-off job. OnLoad wires the form
 * into the shared AppShell, builds every grid's columns by hand, and binds the designer's
 * BindingSources to the shell's Monitor, RestrCollection and Job instances. The Job's RunFired and
 * NewFired events switch the layout between choosing queues and watching the run. While a run
 * executes, an Application.Idle handler polls the job for progress. Toolbar buttons carrying a
 * string Tag are routed to the shell's UICommandService, and each command first commits any open
 * edits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Globalization;

using SSH.Eula.AF.Core;
using SSH.Eula.AF.WinForms;

using TmCommander.Model;
using SSH.Eula.WinForms;

namespace TmCommander.Forms {
   internal partial class MainForm2 : Form, IMainFormBaseService, IMainFormService {
      /// <summary>
      /// Shared application shell, assigned in OnLoad; every handler that reads it assumes OnLoad
      /// has already run.
      /// </summary>
      private AppShell mShell;
      private bool mInStopping;
      /// <summary>
      /// Bold font for unfinished stream counts, built lazily from the first cell that needs it and
      /// then reused for all later cells.
      /// </summary>
      private Font mBoldFont;

      //--------------------------------------------------------------------------------
      public MainForm2() {
         // The designer sets a 1218x680 client area; the next line replaces it with a larger outer
         // size, and OnLoad shrinks it again to 800x800 for the old layout.
         InitializeComponent();
         this.Size = new Size( 1600, 800 );
      }

      //--------------------------------------------------------------------------------
      protected override void ScaleControl( SizeF factor, BoundsSpecified specified ) {
         base.ScaleControl( factor, specified );
      }

      protected override void OnLoad( EventArgs e ) {
         base.OnLoad( e );

         // Clears the designer's placeholder text, so nothing shows until UpdateStatus reports a
         // lost connection.
         connectionStatusLabel.Text = null;
         mShell = AppShell.Instance;

         // The form registers itself as both services before anything else, so code run later from
         // OnMainFormLoad or the command service can reach it.
         mShell.MainFormBaseService = this;
         mShell.MainFormService = this;
         // The horizontal DPI is read from a temporary Graphics and stored on the shell; the
         // Graphics is disposed at once because only this one value is needed.
         Graphics currGraphics = CreateGraphics();
         Single dpiX = currGraphics.DpiX;
         currGraphics.Dispose();
         mShell.DpiX = dpiX;

         // The red banner shows only when the configuration is not signed.
         _SignPanel.Visible = !mShell.IsConfSigned;
         // The parallel-streams option is reachable only in debug mode; in normal mode the whole
         // parameters panel stays hidden.
         _JobParamsPanel.Visible = mShell.AppSettings.DebugMode;

         // The title and unit of the monitored value come from configuration and replace the
         // designer text; the two result-panel unit labels copy the same unit.
         checkedValueTitleLabel.Text = mShell.MonitorConf.Title;
         checkedValueMeasureLabel.Text = mShell.MonitorConf.Measure;
         checkedValueMeasureLabel2.Text = checkedValueMeasureLabel3.Text = checkedValueMeasureLabel.Text;

         mShell.MessageBoxService = new MessageBoxService();
         mShell.TraceFileService = new TraceFileService( mShell.AppSettings.DebugMode );

         // Order matters here: commands are bound and the grids' columns created before
         // OnMainFormLoad. UpdateUi_Graphic needs the column fields that MainGrid_Build assigns,
         // and UpdateJobTools needs its JobChecked column.
         BindUICommands();
         MainGrid_Build();
         JobStreamsGrid_Build();
         mShell.OnMainFormLoad();

         UpdateUi_Graphic();

         // The job events are subscribed only after OnMainFormLoad, so the form reacts to runs
         // started from now on.
         Job _job = mShell.Job;
         _job.RunFired += new EventHandler<EventArgs>( JobRunFired );
         _job.NewFired += new EventHandler<EventArgs>( JobNewFired );

         // Mono's 7-argument Binding constructor leaves formatting off, which would ignore the
         // format strings of these boxes. Mono also parses a number back only without group
         // separators, so a box showing 1,805.700 could not be left; it is parsed as on .NET.
         foreach( Control _box in new Control[] { checkedValueBox, jobPowerBox, _JobStartValueTextBox, _JobDescentTextBox, _JobDescentInPercTextBox } ) {
            Binding _binding = _box.DataBindings[ "Text" ];
            // Turning formatting on makes the "N3" format apply, so 1805.7 is shown as 1,805.700
            // under a culture that groups with commas.
            _binding.FormattingEnabled = true;
            _binding.Parse += new ConvertEventHandler( FormattedBinding_Parse );
         }
         // The designer bound these sources to types, which gives them column metadata only; the
         // real shell objects replace those types here, after every Binding is configured.
         _MonitorBindingSource.DataSource = mShell.Monitor;
         _MainCollectionBindingSource.DataSource = mShell.RestrCollection;
         _JobBindingSource.DataSource = mShell.Job;

         // The queue grid is attached to its source only after MainGrid_Build has added the
         // columns, because AutoGenerateColumns is off.
         _MainDataGridView.DataSource = _MainCollectionBindingSource;
         MainGrid_ResizeColumns();

         // Starts in choice mode: queues can be ticked and the run monitor is hidden until a job
         // runs.
         UpdateJobTools( true );

         // The old layout hides the items panel and its splitter and lets the queue and job panel
         // fill the window; the items grid is then never built or bound.
         if( mShell.AppSettings.IsOldUi ) {
            this.Size = new Size( 800, 800 );
            panel5.Visible = false;
            splitter2.Visible = false;
            panel4.Dock = DockStyle.Fill;
         } else {
            // The new layout builds the items columns, then fills the source from the current
            // queue before the grid is attached to it.
            DetailGrid_Build();
            UpdateUi_items();
            // Rows cannot be added from the items grid; the grid itself already forbids adding and
            // deleting.
            itemsBindingSource.AllowNew = false;
            itemsGridView.DataSource = itemsBindingSource;
         }

         // Progress is polled on each idle pass of the message loop, see OnIdle.
         Application.Idle += new EventHandler( OnIdle );
      }


      //--------------------------------------------------------------------------------
      private void FormattedBinding_Parse( object sender, ConvertEventArgs e ) {
         // Turns the text a bound box shows back into a number. An empty or null text becomes
         // null, and anything else is parsed with NumberStyles.Any in the current culture. A text
         // that still fails to parse makes Double.Parse throw a FormatException.
         string _text = (string)e.Value;
         e.Value = String.IsNullOrEmpty( _text ) ? (object)null : Double.Parse( _text, NumberStyles.Any );
      }

      //--------------------------------------------------------------------------------
      private void UpdateUi_items() {
         // The items panel follows the current queue. When there is no current row, for example
         // with an empty collection, the title and the items are cleared instead of keeping the
         // previous queue.
         var restr = _MainCollectionBindingSource.Current as Restr;
         if( restr != null ) {
            itemsGroupBox.Text = restr.FullName;
            itemsBindingSource.DataSource = restr.Items;
         } else {
            itemsGroupBox.Text = null;
            itemsBindingSource.DataSource = null;
         }
      }

      private void UpdateUi_Graphic() {
         // The switch-on-all button shows only for a graphic whose title ends in "unsafe" in any
         // letter case, so a title such as "Test UNSAFE" shows it.
         switchOnAllToolStripButton.Visible = mShell.Graphic.Title.EndsWith( "unsafe", StringComparison.OrdinalIgnoreCase );
         // The window caption becomes the graphic title, replacing the designer caption.
         Text = mShell.Graphic.Title;
         _MeasureLabel1.Text = mShell.Graphic.Measure;
         // The headers are set through the column fields that MainGrid_Build assigned, so this
         // method must not run before it; the power header repeats the text that MainGrid_Build
         // builds.
         _gridColumnName1.HeaderText = mShell.Graphic.QueueName1Title;
         _gridColumnName2.HeaderText = mShell.Graphic.QueueName2Title;
         _gridColumnPower.HeaderText = "Суммарная текущая мощность включенных присоединений, " + mShell.Graphic.Measure;
      }


      //--------------------------------------------------------------------------------
      public bool InStopping {
         get { return mInStopping; }
         internal set { mInStopping = value; }
      }

      Form IMainFormBaseService.MainForm {
         get { return this; }
      }
      //--------------------------------------------------------------------------------
      public void ShowStatus( string pValue ) {
      }

      #region IMainFormService Members
      void IMainFormService.ChangeGraphicBegin() {
         // Moves to the first queue before the swap: Mono's grid keeps the old current row, which
         // a shorter collection does not have.
         _MainCollectionBindingSource.Position = 0;
      }
      /// <summary>
      /// Ends a graphic change that ChangeGraphicBegin started. The queue source is pointed at the
      /// collection the shell now holds, and the caption, unit and headers are refreshed to match
      /// it.
      /// </summary>
      void IMainFormService.ChangeGraphicEnd() {
         _MainCollectionBindingSource.DataSource = mShell.RestrCollection;
         UpdateUi_Graphic();
      }
      #endregion //IMainFormService Members

      //--------------------------------------------------------------------------------
      private void OnIdle( object sender, EventArgs args ) {
         // Runs whenever the message queue empties. The core is null until a job is created, and
         // then nothing is touched.
         TmCommander.Model.JobCore core = mShell.Job.Core;
         if( core != null ) {
            // The bar is visible only while the core is Executing. Its Maximum is the item count
            // that JobRunFired set, so with 40 items and 10 executed it is a quarter full.
            _ToolStripProgressBar.Visible = core.ProcessStage.Equals( ProcessStage.Executing );
            _ToolStripProgressBar.Value = core.ExecutedItemCount;
         }
      }

      //--------------------------------------------------------------------------------
      private void UpdateJobTools( bool pIsChoiceMode ) {
         // True means choice mode: the parameters can be edited, the run monitor is hidden and
         // queues can be ticked. False locks the JobChecked column and shows the monitor, so the
         // selection cannot change under a running job.
         _JobParamsPanel.Enabled = pIsChoiceMode;
         _JobMonitorPanel.Visible = !pIsChoiceMode;
         // Looks the column up by the name that MainGrid_Build gave it.
         _MainDataGridView.Columns[ "JobChecked" ].ReadOnly = !pIsChoiceMode;
      }

      //--------------------------------------------------------------------------------
      private void JobNewFired( object sender, EventArgs e ) {
         // Returns to choice mode and empties the core source, which blanks the start power,
         // descent and percentage boxes bound to it.
         UpdateJobTools( true );
         _JobCoreBindingSource.Clear();
         // Detached, so that the next run attaches the streams grid to that run's streams: Mono's
         // source would keep this core's streams.
         _JobStreamCollectionBindingSource.DataSource = null;
      }

      //--------------------------------------------------------------------------------
      private void JobRunFired( object sender, EventArgs e ) {
         Job _job = mShell.Job;
         // Switches to monitor mode and makes the job's core the single item of the core source,
         // which fills the result boxes bound to it.
         UpdateJobTools( false );
         _JobCoreBindingSource.Add( _job.Core );
         // The member is set before the source, so when the source attaches it already resolves
         // Streams on the new core, after JobNewFired detached it.
         _JobStreamCollectionBindingSource.DataMember = "Streams";
         _JobStreamCollectionBindingSource.DataSource = _JobCoreBindingSource;
         // The streams grid is attached only now, once the source points at this run's streams.
         _JobStreamsDataGridView.DataSource = _JobStreamCollectionBindingSource;
         JobStreamsGrid_ResizeColumns();

         // The progress range covers every item of this run's core, and the bar restarts from
         // zero; OnIdle then moves it.
         _ToolStripProgressBar.Maximum = _job.Core.Items.Count;
         _ToolStripProgressBar.Value = 0;
      }

      //--------------------------------------------------------------------------------
      private void MainGrid_Build() {
         DataGridView _grid = _MainDataGridView;
         // Automatic columns are off, so the grid shows only the columns added below. The handlers
         // and UpdateJobTools find them by Name, and each DataPropertyName must match a property
         // of Restr.
         _grid.AutoGenerateColumns = false;

         // The only editable column: ticking it writes JobChecked into the bound Restr through the
         // dirty-state handler.
         DataGridViewColumn _column = new DataGridViewCheckBoxColumn();
         _column.ReadOnly = false;
         _column.Name = "JobChecked";
         _column.DataPropertyName = "JobChecked";
         _column.HeaderText = "Выбор очередей";
         _column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
         _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
         _column.Width = 50;
         _grid.Columns.Add( _column );

         _column = new DataGridViewTextBoxColumn();
         _column.ReadOnly = true;
         _column.Name = "RestrNum";
         _column.DataPropertyName = "RestrNum";
         _column.HeaderText = "№ очереди в графике";
         _column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
         _column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
         _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
         _column.Width = 60;
         _grid.Columns.Add( _column );

         // This column and the next two are also kept in fields, so that UpdateUi_Graphic can
         // retitle them when the graphic changes.
         _column = _gridColumnName1 = new DataGridViewTextBoxColumn();
         _column.ReadOnly = true;
         _column.Name = "RestrName1";
         _column.DataPropertyName = "RestrName1";
         _column.HeaderText = mShell.Graphic.QueueName1Title;
         _column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
         _column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
         _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
         _grid.Columns.Add( _column );

         _column = _gridColumnName2 = new DataGridViewTextBoxColumn();
         _column.ReadOnly = true;
         _column.Name = "RestrName2";
         _column.DataPropertyName = "RestrName2";
         _column.HeaderText = mShell.Graphic.QueueName2Title;
         _column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
         _column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
         _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
         _grid.Columns.Add( _column );

         _column = _gridColumnPower = new DataGridViewTextBoxColumn();
         _column.ReadOnly = true;
         _column.Name = "Power";
         _column.DataPropertyName = "Power";
         _column.HeaderText = "Суммарная текущая мощность включенных присоединений, " + mShell.Graphic.Measure;
         _column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
         _column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
         // Power is shown with three decimals and group separators, for example 12.5 as 12.500.
         _column.DefaultCellStyle.Format = "N3";
         _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
         _column.MinimumWidth = 90;
         _grid.Columns.Add( _column );

         _column = new DataGridViewTextBoxColumn();
         _column.ReadOnly = true;
         _column.Name = "ItemCount";
         _column.DataPropertyName = "ItemCount";
         _column.HeaderText = "Всего присоединений";
         _column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
         _column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
         _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
         _column.Width = 60;
         _grid.Columns.Add( _column );
         _column = new DataGridViewTextBoxColumn();

         _column.ReadOnly = true;
         _column.Name = "ItemCount_On";
         _column.DataPropertyName = "ItemCount_On";
         _column.HeaderText = "Включено присоединений";
         _column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
         _column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
         _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
         _column.Width = 60;
         _grid.Columns.Add( _column );

         // The details button column is added last, so it sits after the data columns.
         MainGrid_AddDetailsButton();

         // The content click catches the details button and the checkbox; the dirty-state handler
         // commits the checkbox value.
         _grid.CellContentClick += new DataGridViewCellEventHandler( MainGrid_CellContentClick );
         _grid.CurrentCellDirtyStateChanged += new EventHandler( MainGrid_CurrentCellDirtyStateChanged );
      }

      //--------------------------------------------------------------------------------
      private void MainGrid_AddDetailsButton() {
         DataGridView _grid = _MainDataGridView;
         // A button column from the shared WinForms library with no data property; each row's
         // button shows the same column text.
         DataGridViewButtonEhColumn _detailsButtonColumn = new SSH.Eula.WinForms.DataGridViewButtonEhColumn();
         _detailsButtonColumn.ReadOnly = true;
         _detailsButtonColumn.Name = "DetailsButton";
         _detailsButtonColumn.HeaderText = "";
         _detailsButtonColumn.Text = "Детализация";
         _detailsButtonColumn.UseColumnTextForButtonValue = true;
         _detailsButtonColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
         _detailsButtonColumn.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
         _grid.Columns.Add( _detailsButtonColumn );
      }

      //--------------------------------------------------------------------------------
      private void MainGrid_CurrentCellDirtyStateChanged( object sender, EventArgs e ) {
         // A checkbox cell stays dirty until focus leaves the cell. Committing here writes
         // JobChecked into the bound Restr on the click itself, so the selection and the values
         // bound to it update at once. CheckUnderJobs is re-run after each committed toggle only
         // when CustomerCode is 1. Mono's grid never marks the cell dirty: there an edited value
         // that differs from the bound one is the dirty state, and the click runs this handler.
         DataGridViewCell _cell = _MainDataGridView.CurrentCell;
         // Two tests are needed. One is the grid's own dirty flag. The other is a cell whose
         // edited value differs from its bound value, which also covers a click that calls this
         // method directly.
         if( _MainDataGridView.IsCurrentCellDirty || ( _cell != null && !Equals( _cell.EditedFormattedValue, _cell.FormattedValue ) ) ) {
            _MainDataGridView.CommitEdit( DataGridViewDataErrorContexts.Commit );
            if( mShell.CustomerCode == 1 ) {
               mShell.RestrCollection.CheckUnderJobs();
            }
         }
      }

      //--------------------------------------------------------------------------------
      private void MainGrid_CellContentClick( object sender, DataGridViewCellEventArgs e ) {
         // A negative index means a header cell was clicked, which has no bound row.
         if( e.RowIndex < 0 || e.ColumnIndex < 0 )
            return;
         DataGridView _grid = (DataGridView)sender;
         DataGridViewColumn _column = _grid.Columns[ e.ColumnIndex ];
         DataGridViewRow _row = _grid.Rows[ e.RowIndex ];
         string _columnName = _column.Name;
         // The row's bound object is cast to Restr for any column, so every row of this grid must
         // be bound to a Restr.
         var rec = (Restr)_row.DataBoundItem;
         if( _columnName.Equals( "DetailsButton" ) ) {
            // Opens the details of the clicked queue.
            RestrDetailsForm.Show( rec );
         } else if( _columnName.Equals( "JobChecked" ) ) {
            // Commits the tick at once through the same path the dirty-state event uses, so the
            // checkbox does not wait for focus to leave the cell.
            MainGrid_CurrentCellDirtyStateChanged( _grid, EventArgs.Empty );
         }
      }

      //--------------------------------------------------------------------------------
      private void MainGrid_ResizeColumns() {
      }

      //--------------------------------------------------------------------------------
      private void JobStreamsGrid_Build() {
         DataGridView _grid = _JobStreamsDataGridView;
         // As in the queue grid, only these columns show. Each one binds to a JobStream property
         // of the same name, and the formatting handler picks columns by these names.
         _grid.AutoGenerateColumns = false;

         DataGridViewTextBoxColumn _column = new DataGridViewTextBoxColumn();
         _column.ReadOnly = true;
         _column.Name = "StreamNum";
         _column.DataPropertyName = "StreamNum";
         _column.HeaderText = "№ потока отключения";
         _column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
         _column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
         _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
         _column.Width = 80;
         _grid.Columns.Add( _column );

         _column = new DataGridViewTextBoxColumn();
         _column.ReadOnly = true;
         _column.Name = "ProcessStage";
         _column.DataPropertyName = "ProcessStage";
         _column.HeaderText = "Состояние задания";
         _column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
         _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
         _column.Width = 80;
         _grid.Columns.Add( _column );

         _column = new DataGridViewTextBoxColumn();
         _column.ReadOnly = true;
         _column.Name = "ItemCount";
         _column.DataPropertyName = "ItemCount";
         _column.HeaderText = "Всего присоединений";
         _column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
         _column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
         _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
         _column.Width = 100;
         _grid.Columns.Add( _column );

         _column = new DataGridViewTextBoxColumn();
         _column.ReadOnly = true;
         _column.Name = "RemainItemCount";
         _column.DataPropertyName = "RemainItemCount";
         _column.HeaderText = "Количество необработанных присоединений";
         _column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
         _column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
         _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
         _column.Width = 190;
         _grid.Columns.Add( _column );

         _column = new DataGridViewTextBoxColumn();
         _column.ReadOnly = true;
         _column.Name = "FailedItemCount";
         _column.DataPropertyName = "FailedItemCount";
         _column.HeaderText = "Осталось включено присоединений (из-за ошибок)";
         _column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
         _column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
         _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
         _column.Width = 190;
         _grid.Columns.Add( _column );

         // Formatting turns stage values into text and colours the stream counts; see
         // JobStreamsGrid_CellFormatting.
         _grid.CellFormatting += new DataGridViewCellFormattingEventHandler( JobStreamsGrid_CellFormatting );
         _grid.CellContentClick += new DataGridViewCellEventHandler( JobStreamsGrid_CellContentClick );
      }

      //--------------------------------------------------------------------------------
      private void JobStreamsGrid_AddStopButton() {
         DataGridView _grid = _JobStreamsDataGridView;
         DataGridViewButtonEhColumn _stopButtonColumn = new SSH.Eula.WinForms.DataGridViewButtonEhColumn();
         _stopButtonColumn.ReadOnly = true;
         _stopButtonColumn.Name = "StopButton";
         _stopButtonColumn.DataPropertyName = "ProcessStage";
         _stopButtonColumn.HeaderText = "";
         _stopButtonColumn.Text = "Стоп";
         _stopButtonColumn.UseColumnTextForButtonValue = true;
         _stopButtonColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
         _stopButtonColumn.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
         _grid.Columns.Add( _stopButtonColumn );
      }

      //--------------------------------------------------------------------------------
      private void JobStreamsGrid_AddDetailsButton() {
         DataGridView _grid = _JobStreamsDataGridView;
         DataGridViewButtonEhColumn _detailsButtonColumn = new SSH.Eula.WinForms.DataGridViewButtonEhColumn();
         _detailsButtonColumn.ReadOnly = true;
         _detailsButtonColumn.Name = "DetailsButton";
         _detailsButtonColumn.DataPropertyName = "ProcessStage";
         _detailsButtonColumn.HeaderText = "";
         _detailsButtonColumn.Text = "Детализация";
         _detailsButtonColumn.UseColumnTextForButtonValue = true;
         _detailsButtonColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
         _detailsButtonColumn.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
         _grid.Columns.Add( _detailsButtonColumn );
      }

      //--------------------------------------------------------------------------------
      private void JobStreamsGrid_CellContentClick( object sender, DataGridViewCellEventArgs e ) {
         if( e.RowIndex < 0 || e.ColumnIndex < 0 )
            return;
         DataGridView _grid = (DataGridView)sender;

         DataGridViewColumn _column = _grid.Columns[ e.ColumnIndex ];
         DataGridViewRow _row = _grid.Rows[ e.RowIndex ];
         string _columnName = _column.Name;
         if( _columnName.Equals( "StopButton" ) ) {
         } else if( _columnName.Equals( "DetailsButton" ) ) {
         }
      }
      //--------------------------------------------------------------------------------
      private void JobStreamsGrid_CellFormatting( object sender, DataGridViewCellFormattingEventArgs e ) {
         // Runs for every visible cell on every paint, so it does no more than read the bound
         // JobStream and adjust the value or the style.
         if( e.RowIndex < 0 || e.ColumnIndex < 0 )
            return;

         DataGridView _grid = (DataGridView)sender;
         DataGridViewColumn _column = _grid.Columns[ e.ColumnIndex ];
         DataGridViewRow _row = _grid.Rows[ e.RowIndex ];
         string _columnName = _column.Name;
         var _cell = _grid[ e.ColumnIndex, e.RowIndex ];
         // Each row of this grid is bound to a JobStream, so the cast holds for every row.
         var _item = (TmCommander.Model.JobStream)_row.DataBoundItem;

         ProcessStage _processStage = _item.ProcessStage;
         Color color = Color.Empty;
         Color bgColor = Color.Empty;

         // Only Executing and Finished get a label; every other stage is shown as an empty cell.
         if( _columnName.Equals( "ProcessStage" ) ) {
            switch( _processStage ) {
            case ProcessStage.Undefined:
               e.Value = "";
               break;
            case ProcessStage.StartReady:
               e.Value = "";
               break;
            case ProcessStage.Executing:
               e.Value = "Исполняется";
               break;
            case ProcessStage.Suspended:
               e.Value = "";
               break;
            case ProcessStage.Finished:
               e.Value = "Завершено";
               // A finished stream that still has unprocessed or failed items is shown in red, so
               // Finished with 0 remaining and 2 failed reads as finished in red.
               if( _item.RemainItemCount > 0 || _item.FailedItemCount > 0 ) {
                  color = Color.Red;
               }
               break;
            default:
               e.Value = "";
               break;
            }
         } else if( _columnName.Equals( "RemainItemCount" ) ) {
            // Unprocessed items turn red once the stream has finished, and are shown bold while it
            // is still running. With no unprocessed items the style stays as it is.
            if( _item.RemainItemCount > 0 ) {
               if( _processStage == ProcessStage.Finished ) {
                  color = Color.Red;
               } else {
                  // Made once, since the grid formats its cells on every repaint.
                  if( mBoldFont == null )
                     mBoldFont = new Font( e.CellStyle.Font, FontStyle.Bold );
                  e.CellStyle.Font = mBoldFont;
               }
            }
         } else if( _columnName.Equals( "FailedItemCount" ) ) {
            // Failures are shown in red only when there are any; a zero count is blanked, so the
            // column stays empty for clean streams.
            if( _item.FailedItemCount > 0 ) {
               color = Color.Red;
            } else {
               e.Value = "";
            }
         } else if( _columnName.Equals( "StopButton" ) ) {
            DataGridViewButtonEhCell _buttonCell = (DataGridViewButtonEhCell)_cell;
            // The stop button is enabled only while its stream is executing.
            _buttonCell.Enabled = (_processStage == ProcessStage.Executing);
         }
         // Color.Empty means nothing was chosen, and then the grid's default style is kept.
         if( bgColor != Color.Empty )
            e.CellStyle.BackColor = bgColor;
         if( color != Color.Empty )
            e.CellStyle.ForeColor = color;
      }

      //--------------------------------------------------------------------------------
      private void JobStreamsGrid_ResizeColumns() {
      }

      //--------------------------------------------------------------------------------
      private void DetailGrid_Build() {
         DataGridView _grid = itemsGridView;
         // The items columns are bound by name to RestrItem properties. The formatting and click
         // handlers find the state and command columns by these names.
         _grid.AutoGenerateColumns = false;

         // set style to alternating rows
         GridFns.StyleGridToAlternatingRows( _grid );

         DataGridViewTextBoxColumn _column = new DataGridViewTextBoxColumn();
         _column.ReadOnly = true;
         _column.Name = "NumInRestr";
         _column.DataPropertyName = "NumInRestr";
         _column.HeaderText = "№ п/п";
         _column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
         _column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
         _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
         _column.Width = 35;
         _grid.Columns.Add( _column );

         _column = new DataGridViewTextBoxColumn();
         _column.ReadOnly = true;
         _column.Name = "ObjectName";
         _column.DataPropertyName = "ObjectName";
         _column.HeaderText = "Наименование присоединения";
         _column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
         _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
         _grid.Columns.Add( _column );

         _column = new DataGridViewTextBoxColumn();
         _column.ReadOnly = true;
         _column.Name = "ObjectState";
         _column.DataPropertyName = "ObjectState";
         _column.HeaderText = "Состяние коммутационного аппарата (КА)";
         _column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
         _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
         _column.Width = 100;
         _grid.Columns.Add( _column );

         _column = new DataGridViewTextBoxColumn();
         _column.ReadOnly = true;
         _column.Name = "Power";
         _column.DataPropertyName = "Power";
         // The unit in this header comes from the graphic that is current when the grid is built;
         // UpdateUi_Graphic retitles only the queue grid's columns.
         _column.HeaderText = "Текущая мощность, " + AppShell.Instance.Graphic.Measure;
         _column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
         _column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
         _column.DefaultCellStyle.Format = "N3";
         _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
         _column.MinimumWidth = 90;
         _grid.Columns.Add( _column );

         _column = new DataGridViewTextBoxColumn();
         _column.ReadOnly = true;
         _column.Name = "Message";
         _column.DataPropertyName = "Message";
         _column.HeaderText = "Служебное сообщение";
         _column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
         _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
         _column.Width = 180;
         _grid.Columns.Add( _column );

         _column = new DataGridViewTextBoxColumn();
         _column.ReadOnly = true;
         _column.Name = "StreamNum";
         _column.DataPropertyName = "StreamNum";
         _column.HeaderText = "№ потока отключения";
         _column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
         _column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
         _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
         _column.Width = 60;
         _grid.Columns.Add( _column );

         _column = new DataGridViewTextBoxColumn();
         _column.ReadOnly = true;
         _column.Name = "CommandTagId";
         _column.DataPropertyName = "CommandTagId";
         _column.HeaderText = "Телемеханический адрес объекта";
         _column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
         _column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
         _column.Width = 110;
         _grid.Columns.Add( _column );

         // The command button goes last. Its text differs per row and is set in
         // DetailGrid_CellFormatting.
         DetailGrid_AddCommandButton();

         _grid.CellFormatting += new DataGridViewCellFormattingEventHandler( DetailGrid_CellFormatting );
         _grid.CellContentClick += new DataGridViewCellEventHandler( DetailGrid_CellContentClick );
      }

      //--------------------------------------------------------------------------------
      private void DetailGrid_AddCommandButton() {
         DataGridView _grid = itemsGridView;
         DataGridViewButtonEhColumn _commandButtonColumn = new SSH.Eula.WinForms.DataGridViewButtonEhColumn();
         _commandButtonColumn.ReadOnly = true;
         _commandButtonColumn.Name = "CommandButton";
         // The button is bound to ObjectState and does not use the column text, so each row's
         // label comes from the formatting handler.
         _commandButtonColumn.DataPropertyName = "ObjectState";
         _commandButtonColumn.HeaderText = "";
         _commandButtonColumn.UseColumnTextForButtonValue = false;
         _commandButtonColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
         _commandButtonColumn.Width = 90;
         _commandButtonColumn.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
         _grid.Columns.Add( _commandButtonColumn );
      }

      //--------------------------------------------------------------------------------
      private void DetailGrid_CellContentClick( object sender, DataGridViewCellEventArgs e ) {
         if( e.RowIndex < 0 || e.ColumnIndex < 0 )
            return;
         DataGridView _grid = (DataGridView)sender;

         DataGridViewColumn _column = _grid.Columns[ e.ColumnIndex ];
         DataGridViewRow _row = _grid.Rows[ e.RowIndex ];
         string _columnName = _column.Name;
         // A button click toggles the switching device of the clicked item through the shell;
         // clicks in any other column are ignored.
         if( _columnName.Equals( "CommandButton" ) ) {
            RestrItem recordItem = (RestrItem)_row.DataBoundItem;
            AppShell.Instance.ToggleObject( recordItem );
         }
      }
      //--------------------------------------------------------------------------------
      private void DetailGrid_CellFormatting( object sender, DataGridViewCellFormattingEventArgs e ) {
         if( e.RowIndex < 0 || e.ColumnIndex < 0 )
            return;

         DataGridView _grid = (DataGridView)sender;
         DataGridViewColumn _column = _grid.Columns[ e.ColumnIndex ];
         DataGridViewRow _row = _grid.Rows[ e.RowIndex ];
         string _columnName = _column.Name;
         var _cell = _grid[ e.ColumnIndex, e.RowIndex ];
         var _item = (RestrItem)_row.DataBoundItem;

         Color color = Color.Empty;
         Color bgColor = Color.Empty;

         // The raw state value is replaced by a short on, off or unknown label; any state other
         // than On or Off shows "?".
         if( _columnName.Equals( "ObjectState" ) ) {
            ObjectState _objectState = _item.ObjectState;
            switch( _objectState ) {
            case ObjectState.On:
               e.Value = "Вкл.";
               break;
            case ObjectState.Off:
               e.Value = "Откл.";
               break;
            default:
               e.Value = "?";
               break;
            }
         } else if( _columnName.Equals( "CommandButton" ) ) {
            // The button always offers the opposite of the current state: an On item offers to
            // switch off and an Off item to switch on. An Undefined item gets a disabled button
            // with no text.
            DataGridViewButtonEhCell _buttonCell = (DataGridViewButtonEhCell)_cell;
            _buttonCell.Enabled = (_item.ObjectState != ObjectState.Undefined);
            switch( _item.ObjectState ) {
            case ObjectState.On:
               e.Value = "Отключить";
               break;
            case ObjectState.Off:
               e.Value = "Включить";
               break;
            default:
               e.Value = "";
               break;
            }
         }

         if( bgColor != Color.Empty )
            e.CellStyle.BackColor = bgColor;
         if( color != Color.Empty )
            e.CellStyle.ForeColor = color;
      }
      //--------------------------------------------------------------------------------
      private void BindUICommands() {
         // The before-handler runs ahead of every command, so pending grid and text edits are
         // committed before any command reads the model.
         UICommandService uiCommandSvc = mShell.UICommandService;
         uiCommandSvc.AddExecuteBeforeHandler( AnyCommandBefore );

         // Finds the command controls by reflection over this form's instance fields, public and
         // private. Each field's value is the control the designer assigned.
         System.Reflection.FieldInfo[] fields = this.GetType().GetFields( System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic );
         foreach( System.Reflection.FieldInfo fieldInfo in fields ) {
            Type fieldType = fieldInfo.FieldType;
            // Matches fields whose declared type is ToolStripButton or a base type of it.
            if( fieldType.IsAssignableFrom( typeof( ToolStripButton ) ) ) {
               ToolStripButton button = (ToolStripButton)fieldInfo.GetValue( this );
               if( button != null && button.Tag != null ) {
                  // Only a non-empty string Tag is a command key. In the designer these are
                  // JOB_RUN, JOB_BREAK, JOB_NEW, TRY_CHANGE_GRAPHIC and SHOW_ITEMS; buttons
                  // without a Tag keep only their own Click handlers.
                  string commandKey = button.Tag as string;
                  if( !string.IsNullOrEmpty( commandKey ) ) {

                     // A known key makes the button invoke that command. An unknown key disables
                     // the button, so a command the shell lacks cannot be clicked.
                     if( uiCommandSvc.ContainsCommand( commandKey ) ) {
                        uiCommandSvc.AddInvoker( commandKey, button );
                     } else {
                        button.Enabled = false;
                     }
                  }
               }
            } else if( fieldType.IsAssignableFrom( typeof( ToolStripMenuItem ) ) ) {
               // Menu items follow the same rule: a known key binds the item, an unknown key
               // disables it.
               ToolStripMenuItem menuItem = (ToolStripMenuItem)fieldInfo.GetValue( this );
               if( menuItem != null && menuItem.Tag != null ) {
                  string commandKey = menuItem.Tag as string;
                  if( !string.IsNullOrEmpty( commandKey ) ) {
                     if( uiCommandSvc.ContainsCommand( commandKey ) ) {
                        uiCommandSvc.AddInvoker( commandKey, menuItem );
                     } else {
                        menuItem.Enabled = false;
                     }
                  }
               }
            }
         }
      }

      private void AnyCommandBefore( UICommand pCommand ) {
         // Run and break leave focus on the streams grid; every other command leaves it on the
         // queue grid.
         if( pCommand.CommandKey.Equals( "JOB_RUN" ) ||
             pCommand.CommandKey.Equals( "JOB_BREAK" ) ) {
            FinishOpenEdits( _JobStreamsDataGridView );
         } else {
            FinishOpenEdits( _MainDataGridView );
         }
      }

      private void FinishOpenEdits( Control pTargetControl ) {
         // Moving focus to this read-only box first makes whichever control held it lose focus and
         // validate, including a grid with an open cell edit. Then the target control takes focus.
         checkedValueBox.Focus(); // commit if editing text box
         if( pTargetControl != null ) {
            pTargetControl.Focus();
         }
      }

      //--------------------------------------------------------------------------------
      protected override void OnClosing( CancelEventArgs e ) {
         // Asks for confirmation only when the shell reports unsaved changes. No is the default
         // button, and any answer other than Yes cancels the close.
         if( mShell.HasChanges() ) {
            DialogResult res = MessageBox.Show( "Подтверждаете выход?", "Данные редактировались и не сохранялись", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 );
            if( res != DialogResult.Yes ) {
               e.Cancel = true;
            }
         }
         // The base call comes after the prompt, so handlers of the Closing event see the Cancel
         // that was set here.
         base.OnClosing( e );
      }
      //--------------------------------------------------------------------------------
      protected override void OnClosed( EventArgs e ) {
         // The shell is told first, before the base raises Closed to other listeners.
         mShell.OnMainFormClose();
         base.OnClosed( e );
      }

      //--------------------------------------------------------------------------------
      private void UpdateTools() {
      }

      //--------------------------------------------------------------------------------
      public void UpdateStatus( bool isConnected ) {
         // A connected state clears the label, and a lost connection shows the no-connection text.
         connectionStatusLabel.Text = isConnected ? "" : "Нет соединения с сервером";
      }


      //--------------------------------------------------------------------------------
      private void mExitToolStripButton_Click( object sender, EventArgs e ) {
         Close();
      }

      //--------------------------------------------------------------------------------
      private void _MonitorBindingSource_BindingComplete( object sender, BindingCompleteEventArgs e ) {
      }

      //--------------------------------------------------------------------------------
      private void _JobBindingSource_BindingComplete( object sender, BindingCompleteEventArgs e ) {
      }

      //--------------------------------------------------------------------------------
      private void _StreamCollectionBindingSource_BindingComplete( object sender, BindingCompleteEventArgs e ) {
      }

      //--------------------------------------------------------------------------------
      private void _JobDetailsButton_Click( object sender, EventArgs e ) {
         // Opens the details of the current job as a whole.
         ProcessDetailsForm.Show( mShell.Job );
      }

      //--------------------------------------------------------------------------------
      private void _LogToolStripButton_Click( object sender, EventArgs e ) {
         LogFilesForm.Execute();
      }

      private void switchOnAllToolStripButton_Click( object sender, EventArgs e ) {
         // switch on all rec
         foreach( Restr _restr in mShell.RestrCollection.OrderedList ) {
            foreach( var item in _restr.Items ) {
               if( item.ObjectState != ObjectState.On ) {
                  // Each command gets its own connection. The finally block disposes it even when
                  // connecting or sending throws, and the exception then ends the loop.
                  TmConnectionService _connectionService = new TmConnectionService();
                  try {
                     _connectionService.EnsureConnected();
                     TmFns.CommandObject( _connectionService.Connection, item, ObjectState.On );
                  } finally {
                     _connectionService.Dispose();
                  }
               }
            }
         }
      }

      private void _MainCollectionBindingSource_CurrentChanged( object sender, EventArgs e ) {
         // The old layout has no items panel, so there is nothing to refresh there.
         if( mShell.AppSettings.IsOldUi ) return;
         UpdateUi_items();
      }


   }
}
