/*
 * Holds the fixed settings of one restriction item: a command tag, a stream number, and a power
 * given either as a tag or as a fixed number. Both public constructors go through the private one,
 * which keeps only one of the two power sources and clamps the stream number.
 */
using SSH.Eula.TmsClient.HiLevel;
using SSH.Eula.Util;

namespace TmCommander.Model
{
  public class RestrItemConf
  {
    public RestrItemConf(ShortTagId pCommandTagId, ShortTagId pPowerTagId, int pStreamNum) 
      : this(pCommandTagId, pPowerTagId, null, pStreamNum)
    {
    }

    public RestrItemConf(ShortTagId pCommandTagId, double pPower, int pStreamNum)
      : this(pCommandTagId, ShortTagId.Null, pPower, pStreamNum)
    {
    }

    public ShortTagId CommandTagId
    {
      get
      {
        return mCommandTagId;
      }
    }

    public ShortTagId PowerTagId
    {
      get
      {
        return mPowerTagId;
      }
    }

    public double Power
    {
      get
      {
        // When a power tag was given, mPower stays null and this reports 0.
        return mPower ?? 0;
      }
    }

    public int StreamNum
    {
      get
      {
        return mStreamNum;
      }
    }

    private readonly ShortTagId mCommandTagId;
    private readonly ShortTagId mPowerTagId = ShortTagId.Null;
    private readonly double? mPower = null;
    private readonly int mStreamNum;

    private RestrItemConf(ShortTagId pCommandTagId, ShortTagId pPowerTagId, double? pPower, int pStreamNum)
    {
      var maxStreamNum = AppShell.Instance.AppSettings.StreamNumMax;
      mCommandTagId = pCommandTagId;
      if (pPower.HasValue)
        mPower = pPower;
      else
        mPowerTagId = pPowerTagId;
      mStreamNum = pStreamNum;
      // Out-of-range numbers fall back to stream 1. With StreamNumMax 4, the values 0 and 5 become
      // 1, while 4 stays.
      if (mStreamNum < 1 || mStreamNum > maxStreamNum)
        mStreamNum = 1;
    }
  }
}
