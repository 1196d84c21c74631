// Stand-in for Superpro, the interface class of the Sentinel SuperPro hardware key (a device).
// It answers as a machine with no key attached: every unit search and key access reports
// SP_UNIT_NOT_FOUND.
public class Superpro
{
    public const int SPRO_APIPACKET_SIZE = 1028;

    /// <summary>
    /// キーが見つからない
    /// </summary>
    private const int SP_UNIT_NOT_FOUND = 3;

    public int RNBOsproFormatPacket(int size)
    {
        return 0;
    }

    public int RNBOsproInitialize()
    {
        return 0;
    }

    public int RNBOsproSetContactServer(string server)
    {
        return 0;
    }

    public int RNBOsproFindFirstUnit(ushort developerId)
    {
        return SP_UNIT_NOT_FOUND;
    }

    public int RNBOsproFindNextUnit()
    {
        return SP_UNIT_NOT_FOUND;
    }

    public int RNBOsproRead(ushort address, ref ushort data)
    {
        return SP_UNIT_NOT_FOUND;
    }

    public int RNBOsproDecrement(ushort writePassword, ushort address)
    {
        return SP_UNIT_NOT_FOUND;
    }

    public int RNBOsproWrite(ushort writePassword, ushort address, ref ushort data, ref byte accessCode)
    {
        return SP_UNIT_NOT_FOUND;
    }
}
