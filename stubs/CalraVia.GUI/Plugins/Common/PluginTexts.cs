// Part of the stand-in for the maker's CalraVia.GUI.Plugins: the texts of the plugin dialogs, in Italian and English.
using System.Collections.Generic;

namespace CalraVia.GUI.Plugins.Common
{
    static class PluginTexts
    {
        internal static readonly Dictionary<string, string> Italian = new Dictionary<string, string>
        {
            { "common.ok", "OK" },
            { "common.cancel", "Annulla" },

            { "ip.caption", "Indirizzo IP" },
            { "ip.captionMask", "Subnet mask" },
            { "ip.address", "Indirizzo:" },
            { "ip.mask", "Maschera:" },
            { "ip.errMask", "Nella maschera tutti i bit a 1 devono precedere i bit a 0." },

            { "aa.caption", "Indirizzo di automazione" },
            { "aa.kind", "Tipo:" },
            { "aa.kind.None", "Nessuno" },
            { "aa.kind.General", "Generale" },
            { "aa.kind.Room", "Ambiente" },
            { "aa.kind.Group", "Gruppo" },
            { "aa.kind.Point", "Punto luce" },
            { "aa.roomField", "Ambiente (A):" },
            { "aa.pointField", "Punto luce (PL):" },
            { "aa.groupField", "Gruppo:" },
            { "aa.add", "Aggiungi" },
            { "aa.remove", "Rimuovi" },
            { "aa.list", "Indirizzi:" },
            { "aa.general", "Generale" },
            { "aa.room", "Ambiente {0}" },
            { "aa.group", "Gruppo {0}" },
            { "aa.point", "A{0} PL{1}" },
            { "aa.scenario", "Modulo scenari A{0} PL{1}" },

            { "ss.caption", "Programmazione scenario" },
            { "ss.active", "Programmazione attiva" },
            { "ss.scenario", "Scenario:" },
            { "ss.time", "Ora:" },
            { "ss.days", "Giorni:" },
            { "ss.description", "Scenario {0} alle {1} ({2})" },
            { "ss.errNoDays", "Scegliere almeno un giorno." },

            { "vct.caption", "Indirizzo videocitofono" },
            { "vct.set", "Videocitofono assegnato" },
            { "vct.address", "Indirizzo:" },
            { "vct.description", "Videocitofono {0}" },

            { "ct.caption", "Condizione oraria" },
            { "ct.time", "Ora:" },
            { "ct.pretty", "alle {0}" },

            { "op.caption", "Comando OPEN" },
            { "op.object", "Oggetto:" },
            { "op.command", "Comando:" },
            { "op.address", "Indirizzo:" },
            { "op.open", "OPEN:" },
            { "op.errAddress", "L'indirizzo può contenere solo cifre e '#'." },
            { "op.obj.light", "Luce" },
            { "op.obj.automation", "Automazione" },
            { "op.obj.scenario", "Scenario" },
            { "op.obj.cen", "Comando CEN" },
            { "op.cmd.off", "Spegni" },
            { "op.cmd.on", "Accendi" },
            { "op.cmd.stop", "Stop" },
            { "op.cmd.up", "Su" },
            { "op.cmd.down", "Giù" },
            { "op.cmd.scenario", "Scenario {0}" },
            { "op.cmd.button", "Pulsante {0}" }
        };

        internal static readonly Dictionary<string, string> English = new Dictionary<string, string>
        {
            { "common.ok", "OK" },
            { "common.cancel", "Cancel" },

            { "ip.caption", "IP address" },
            { "ip.captionMask", "Subnet mask" },
            { "ip.address", "Address:" },
            { "ip.mask", "Mask:" },
            { "ip.errMask", "A mask must have all its 1 bits before its 0 bits." },

            { "aa.caption", "Automation address" },
            { "aa.kind", "Kind:" },
            { "aa.kind.None", "None" },
            { "aa.kind.General", "General" },
            { "aa.kind.Room", "Room" },
            { "aa.kind.Group", "Group" },
            { "aa.kind.Point", "Light point" },
            { "aa.roomField", "Room (A):" },
            { "aa.pointField", "Light point (PL):" },
            { "aa.groupField", "Group:" },
            { "aa.add", "Add" },
            { "aa.remove", "Remove" },
            { "aa.list", "Addresses:" },
            { "aa.general", "General" },
            { "aa.room", "Room {0}" },
            { "aa.group", "Group {0}" },
            { "aa.point", "A{0} PL{1}" },
            { "aa.scenario", "Scenario module A{0} PL{1}" },

            { "ss.caption", "Scenario schedule" },
            { "ss.active", "Schedule active" },
            { "ss.scenario", "Scenario:" },
            { "ss.time", "Time:" },
            { "ss.days", "Days:" },
            { "ss.description", "Scenario {0} at {1} ({2})" },
            { "ss.errNoDays", "Choose at least one day." },

            { "vct.caption", "Video door phone address" },
            { "vct.set", "Video door phone assigned" },
            { "vct.address", "Address:" },
            { "vct.description", "Video door phone {0}" },

            { "ct.caption", "Time condition" },
            { "ct.time", "Time:" },
            { "ct.pretty", "at {0}" },

            { "op.caption", "OPEN command" },
            { "op.object", "Object:" },
            { "op.command", "Command:" },
            { "op.address", "Address:" },
            { "op.open", "OPEN:" },
            { "op.errAddress", "The address may hold only digits and '#'." },
            { "op.obj.light", "Light" },
            { "op.obj.automation", "Automation" },
            { "op.obj.scenario", "Scenario" },
            { "op.obj.cen", "CEN command" },
            { "op.cmd.off", "Off" },
            { "op.cmd.on", "On" },
            { "op.cmd.stop", "Stop" },
            { "op.cmd.up", "Up" },
            { "op.cmd.down", "Down" },
            { "op.cmd.scenario", "Scenario {0}" },
            { "op.cmd.button", "Button {0}" }
        };
    }
}
