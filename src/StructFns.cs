/*
 * Gives display titles for enum values and caches DataTables built from TagType for binding.
 * GetEnumTitle is passed to EnumFns.CreateEnumTable as the title function. Each table is built on
 * its first request and reused after that.
 */
using SSH.Eula.TmsClient.HiLevel;
using SSH.Eula.Util;
using System;
using System.Data;
using System.Windows.Forms;

namespace TmCommander
{
  static public class StructFns
  {
    static public string GetEnumTitle(Enum pValue)
    {
      var type = pValue.GetType();
      if (type == typeof(TagType))
      {
        var tagType = (TagType)pValue;
        switch(tagType)
        {
          case TagType.ТС:
            return "ТС";
          case TagType.ТИТ:
            return "ТИТ";
          case TagType.ТИИ:
            return "ТИИ";
        }
      }

      // Values not matched above, and all other enum types, fall back to the member name, which is
      // null for a value with no named member.
      return Enum.GetName(pValue.GetType(), pValue);
    }

    static private System.Data.DataTable msTagTypeTable;
    static private System.Data.DataTable msTagTypeTableWithNull;
    /// <summary>
    /// Создать таблицу для TagType
    /// </summary>
    /// <param name="pWithNull">Можно установить в null</param>
    static public DataTable CreateTagTypeTable(bool pWithNull)
    {
      return EnumFns.CreateEnumTable<TagType>(typeof(byte), GetEnumTitle, pWithNull);
    }

    static public DataTable GetTagTypeTable()
    {
      // Built on the first call and returned as the same instance afterwards, so every caller
      // shares one table and any edit to it is seen by all.
      if (msTagTypeTable == null)
        msTagTypeTable = StructFns.CreateTagTypeTable(false);
      return msTagTypeTable;
    }

    static public DataTable GetTagTypeTableWithNull()
    {
      if (msTagTypeTableWithNull == null)
        msTagTypeTableWithNull = StructFns.CreateTagTypeTable(true);
      return msTagTypeTableWithNull;
    }
  }

}
