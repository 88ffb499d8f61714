/*
 * Keeps UICommand objects by name so that callers register a command once and then refer to it by
 * that name. After a command is added, menu items, toolbar buttons and before-execute handlers are
 * attached to it by name. UpdateCommands then asks every registered command to update itself.
 * Calls with a name that was never added do nothing.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TmCommander
{
    public class UICommandService
    {
        #region Fields
        readonly Dictionary<string, UICommand> mCommands = new Dictionary<string, UICommand>();
        #endregion

        #region Constructors
        public UICommandService()
        {
        }
        #endregion

        #region Methods
        public bool ContainsCommand(string pCommandName) {
            return mCommands.ContainsKey(pCommandName);
        }

        public void AddCommand(string pCommandName, UICommand.ExecuteHandler pExecuteHandler, UICommand.UpdateHandler pUpdateHandler) {
            var cmd = new UICommand(pCommandName, pExecuteHandler, pUpdateHandler);
            AddCommand( cmd );
        }

        public void AddCommand( UICommand pCommand) {
            // Dictionary.Add throws ArgumentException on a duplicate key, so adding the same name
            // twice fails; ContainsCommand can be checked first.
            mCommands.Add( pCommand.CommandKey, pCommand );
        }

        public void AddInvoker( string pCommandName, ToolStripMenuItem pMenuItem ) {
            UICommand cmd;
            // An unknown name is ignored silently, so a misspelled name leaves the menu item
            // unattached without any error.
            if (mCommands.TryGetValue(pCommandName, out cmd))
            {
                cmd.AddInvoker(pMenuItem);
            }
        }
        public void AddInvoker( string pCommandName, ToolStripButton pButton ) {
            UICommand cmd;
            if (mCommands.TryGetValue(pCommandName, out cmd))
            {
                cmd.AddInvoker(pButton);
            }
        }
        public void AddInvokers(string pCommandName, ToolStripMenuItem pMenuItem, ToolStripButton pButton) {
            UICommand cmd;
            // Attaches both controls in one call; as above, nothing happens for an unknown name.
            if (mCommands.TryGetValue(pCommandName, out cmd)) {
                cmd.AddInvokers(pMenuItem, pButton);
            }
        }

        /// <summary>
        /// Добавить обработчик перед выполнением команды
        /// </summary>
        public void AddExecuteBeforeHandler(string pCommandName, UICommand.ExecuteHandler pHandler) {
            UICommand cmd;
            if (mCommands.TryGetValue(pCommandName, out cmd)) {
                cmd.ExecuteBeforeEvent += pHandler;
            }
        }

        /// <summary>
        /// Subscribes the handler only to commands registered at this moment; commands added later
        /// do not receive it.
        /// </summary>
        public void AddExecuteBeforeHandler(UICommand.ExecuteHandler pHandler) {
            foreach (var item in mCommands.Values) {
                item.ExecuteBeforeEvent += pHandler;
            }
        }

        public void UpdateCommands( ) {
            // Covers every registered command in the dictionary's enumeration order.
            foreach (var item in mCommands.Values)
            {
                item.Update();
            }
        }
        #endregion
    }
}
