// Stand-in for the maker's CalraVia.Protocol.BtESUWizardV3.Parameters (the transports a device is reached by), which can't be had here.
using System;

namespace CalraVia.Protocol.BtESUWizardV3.Parameters
{
    [Flags]
    public enum SupportedProtocol
    {
        Eth = 1 << 0,
        Serial = 1 << 1,
        USB = 1 << 2
    }
}
