// Stand-in for the maker's utility library (SSH.Eula.Util.*): conversions, enum tables, exception
// text, message boxes, the licence key check, XML attribute reading and property comparison.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace SSH.Eula.Util {
    public static class ExceptionFns {
        /// <summary>
        /// One line per message, outermost exception first; the outer exception's stack trace
        /// follows when pWithStackTrace is set.
        /// </summary>
        public static string ParseException(Exception pException, bool pWithStackTrace) {
            StringBuilder sb = new StringBuilder();
            for (Exception e = pException; e != null; e = e.InnerException) {
                sb.AppendLine(e.Message);
            }
            if (pWithStackTrace) {
                sb.AppendLine(pException.StackTrace);
            }
            return sb.ToString();
        }
    }

    public static class DbValueConvert {
        public static double ToDouble(string pValue, double pDefault) {
            double value;
            if (Double.TryParse(pValue, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
                return value;
            }
            return pDefault;
        }
    }

    public static class EnumFns {
        /// <summary>
        /// Columns "Key" (pKeyType) and "Title". Aliases share a value and so add no row.
        /// </summary>
        public static DataTable CreateEnumTable<T>(Type pKeyType, Func<Enum, string> pTitleFn, bool pWithNull) where T : struct {
            DataTable table = new DataTable(typeof(T).Name);
            table.Columns.Add("Key", pKeyType);
            table.Columns.Add("Title", typeof(string));
            if (pWithNull) {
                table.Rows.Add(DBNull.Value, "");
            }
            foreach (Enum value in Enum.GetValues(typeof(T)).Cast<Enum>().Distinct()) {
                table.Rows.Add(Convert.ChangeType(value, pKeyType, CultureInfo.InvariantCulture), pTitleFn(value));
            }
            return table;
        }
    }

    public static class MessageBoxFns {
        public static void Show(string pText) {
            MessageBox.Show(pText);
        }
    }

    public static class UtilFns {
        /// <summary>
        /// Licence check for the maker's hardware protection key. This machine has no such device,
        /// so the key is never found; no setting, file or date changes that.
        /// </summary>
        public static bool FindInterfaceKeyXxx() {
            return false;
        }
    }

    public class ConnectException : Exception {
        public ConnectException(string pMessage, bool pAutoConnectionPossible)
            : base(pMessage) {
            mAutoConnectionPossible = pAutoConnectionPossible;
        }

        /// <summary>
        /// True when retrying the connection later may succeed.
        /// </summary>
        public bool AutoConnectionPossible {
            get { return mAutoConnectionPossible; }
        }

        private readonly bool mAutoConnectionPossible;
    }
}

namespace SSH.Eula.Util.Xml {
    public static class XmlFns {
        /// <summary>
        /// The attribute's text, or null when the node has no such attribute.
        /// </summary>
        public static string ReadAttribute(XmlNode pNode, string pName) {
            XmlAttribute attribute = pNode.Attributes[pName];
            return attribute == null ? null : attribute.Value;
        }

        public static T ReadAttribute<T>(XmlNode pNode, string pName) {
            return ReadAttribute(pNode, pName, default(T));
        }

        /// <summary>
        /// Converts with the invariant culture; pDefault when the attribute is absent.
        /// </summary>
        public static T ReadAttribute<T>(XmlNode pNode, string pName, T pDefault) {
            string text = ReadAttribute(pNode, pName);
            if (text == null) {
                return pDefault;
            }
            return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}

namespace SSH.Eula.Util.ComponentModel {
    /// <summary>
    /// Compares two objects by one property; values must be IComparable, nulls sort first.
    /// </summary>
    public class PropComparer<T> : IComparer<T> {
        public PropComparer(PropertyDescriptor pProp, ListSortDirection pDirection) {
            mProp = pProp;
            mDirection = pDirection;
        }

        public int Compare(T pX, T pY) {
            object x = mProp.GetValue(pX);
            object y = mProp.GetValue(pY);
            int result;
            if (x == null) {
                result = y == null ? 0 : -1;
            } else if (y == null) {
                result = 1;
            } else {
                result = ((IComparable)x).CompareTo(y);
            }
            return mDirection == ListSortDirection.Descending ? -result : result;
        }

        #region Fields
        private readonly PropertyDescriptor mProp;
        private readonly ListSortDirection mDirection;
        #endregion
    }
}
