// Stand-in for the maker's application framework (SSH.Eula.AF.*): the application shell with its
// service container, and the types the project uses beside it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SSH.Eula.AF.Core;

namespace SSH.Eula.AF {
    public class AbortException : Exception {
        public AbortException(string pMessage)
            : base(pMessage) {
        }
    }
}

namespace SSH.Eula.AF.Core {
    public interface IOnDisposing {
        void OnDisposing();
    }
}

namespace SSH.Eula.AF.WinForms {
    public interface IMainFormBaseService {
        Form MainForm { get; }
    }

    public class MessageBoxService {
    }

    public class AppShellWF : IDisposable {
        #region Services
        public void AddService<T>(T pService) {
            mServices[typeof(T)] = pService;
        }

        public T FindService<T>() {
            object service;
            if (mServices.TryGetValue(typeof(T), out service)) {
                return (T)service;
            }
            return default(T);
        }
        #endregion

        #region Properties
        public IMainFormBaseService MainFormBaseService { get; set; }

        public Form MainForm {
            get {
                IMainFormBaseService service = MainFormBaseService;
                return service == null ? null : service.MainForm;
            }
        }

        public MessageBoxService MessageBoxService { get; set; }
        #endregion

        #region Disposing
        public void Dispose() {
            ProtectedDispose();
        }

        protected virtual void ProtectedDispose() {
            foreach (object service in mServices.Values) {
                IOnDisposing onDisposing = service as IOnDisposing;
                if (onDisposing != null) {
                    onDisposing.OnDisposing();
                }
            }
        }
        #endregion

        #region Fields
        private readonly Dictionary<Type, object> mServices = new Dictionary<Type, object>();
        #endregion
    }
}
