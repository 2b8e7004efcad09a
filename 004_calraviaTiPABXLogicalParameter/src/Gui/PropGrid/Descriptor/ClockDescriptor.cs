/*
 * Holds the resource keys for the clock section of the general setup parameters. These cover the
 * section's caption and help text, the captions and help for the time zone, master and frequency
 * properties, and the item keys for the clock mode, clock frequency and time zone lists. Each
 * value is a dotted key under the logiclPar.setup.genPar.clock prefix, not display text. The text
 * comes from passing the key to a lookup such as RM.GetString, as RemoteAccessChannelConverter
 * does with its own list keys. Nothing here is computed, so changing a value only changes which
 * resource entry is read.
 */
using System;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor
{
    /// <summary>
    /// Apart from the constructor, every member is a static string field, so callers reach the keys
    /// through the type name without creating an instance.
    /// </summary>
    internal class ClockDescriptor
    {
        /// <summary>
        /// Empty constructor; an instance carries nothing beyond the static keys.
        /// </summary>
        public ClockDescriptor() { }

        /// <summary>
        /// Captions and their help come in pairs, with the help key being the caption key plus
        /// .comm, so an edit to one key of a pair should be mirrored in the other.
        /// </summary>
        public static String Description = "logiclPar.setup.genPar.clock.desc";
        public static String Comment = "logiclPar.setup.genPar.clock.desc.comm";

        /// <summary>
        /// Time-zone caption pair; the time-zone list item keys are the clockTimeZone_list_index
        /// fields further down.
        /// </summary>
        public static String TimeZoneDescription = "logiclPar.setup.genPar.clock.tz.desc";
        public static String TimeZoneComment = "logiclPar.setup.genPar.clock.tz.desc.comm";

        /// <summary>
        /// Caption pair for the master property, stored under the mst segment of the key.
        /// </summary>
        public static String MasterDescription = "logiclPar.setup.genPar.clock.mst.desc";
        public static String MasterComment = "logiclPar.setup.genPar.clock.mst.desc.comm";

        /// <summary>
        /// Caption pair under the freq segment; the five clockFrequence_list_index fields below are
        /// the list item keys whose names match this property.
        /// </summary>
        public static String FrequenceDescription = "logiclPar.setup.genPar.clock.freq.desc";
        public static String FrequenceComment = "logiclPar.setup.genPar.clock.freq.desc.comm";

        /// <summary>
        /// Two clock mode list items, numbered from index0; each key string repeats its field name
        /// after the clock prefix, so the field name shows exactly which resource entry is read.
        /// </summary>
        public static String clockMode_list_index0 = "logiclPar.setup.genPar.clock.clockMode_list_index0";
        public static String clockMode_list_index1 = "logiclPar.setup.genPar.clock.clockMode_list_index1";

        /// <summary>
        /// Five frequency list items, index0 to index4. If they are used like the
        /// remoteAccessChannel keys in RemoteAccessChannelConverter, index N pairs with stored
        /// value N plus one, for example index4 with 5.
        /// </summary>
        public static String clockFrequence_list_index0 = "logiclPar.setup.genPar.clock.clockFrequence_list_index0";
        public static String clockFrequence_list_index1 = "logiclPar.setup.genPar.clock.clockFrequence_list_index1";
        public static String clockFrequence_list_index2 = "logiclPar.setup.genPar.clock.clockFrequence_list_index2";
        public static String clockFrequence_list_index3 = "logiclPar.setup.genPar.clock.clockFrequence_list_index3";
        public static String clockFrequence_list_index4 = "logiclPar.setup.genPar.clock.clockFrequence_list_index4";

        /// <summary>
        /// Time-zone list items start at index0, and each key string ends with the same indexN as
        /// its field.
        /// </summary>
        public static String clockTimeZone_list_index0 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index0";
        public static String clockTimeZone_list_index1 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index1";
        public static String clockTimeZone_list_index2 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index2";
        public static String clockTimeZone_list_index3 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index3";
        public static String clockTimeZone_list_index4 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index4";
        public static String clockTimeZone_list_index5 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index5";
        public static String clockTimeZone_list_index6 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index6";
        public static String clockTimeZone_list_index7 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index7";
        public static String clockTimeZone_list_index8 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index8";
        public static String clockTimeZone_list_index9 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index9";
        /// <summary>
        /// From index10 on, the suffix has two digits, and the key text still copies the field name
        /// exactly.
        /// </summary>
        public static String clockTimeZone_list_index10 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index10";
        public static String clockTimeZone_list_index11 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index11";
        public static String clockTimeZone_list_index12 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index12";
        public static String clockTimeZone_list_index13 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index13";
        public static String clockTimeZone_list_index14 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index14";
        public static String clockTimeZone_list_index15 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index15";
        public static String clockTimeZone_list_index16 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index16";
        public static String clockTimeZone_list_index17 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index17";
        public static String clockTimeZone_list_index18 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index18";
        public static String clockTimeZone_list_index19 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index19";
        public static String clockTimeZone_list_index20 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index20";
        public static String clockTimeZone_list_index21 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index21";
        public static String clockTimeZone_list_index22 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index22";
        public static String clockTimeZone_list_index23 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index23";
        public static String clockTimeZone_list_index24 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index24";
        public static String clockTimeZone_list_index25 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index25";
        public static String clockTimeZone_list_index26 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index26";
        public static String clockTimeZone_list_index27 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index27";
        public static String clockTimeZone_list_index28 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index28";
        public static String clockTimeZone_list_index29 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index29";
        public static String clockTimeZone_list_index30 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index30";
        public static String clockTimeZone_list_index31 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index31";
        public static String clockTimeZone_list_index32 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index32";
        public static String clockTimeZone_list_index33 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index33";
        public static String clockTimeZone_list_index34 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index34";
        public static String clockTimeZone_list_index35 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index35";
        public static String clockTimeZone_list_index36 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index36";
        public static String clockTimeZone_list_index37 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index37";
        public static String clockTimeZone_list_index38 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index38";
        public static String clockTimeZone_list_index39 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index39";
        public static String clockTimeZone_list_index40 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index40";
        public static String clockTimeZone_list_index41 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index41";
        public static String clockTimeZone_list_index42 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index42";
        public static String clockTimeZone_list_index43 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index43";
        public static String clockTimeZone_list_index44 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index44";
        public static String clockTimeZone_list_index45 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index45";
        public static String clockTimeZone_list_index46 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index46";
        public static String clockTimeZone_list_index47 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index47";
        public static String clockTimeZone_list_index48 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index48";
        public static String clockTimeZone_list_index49 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index49";
        public static String clockTimeZone_list_index50 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index50";
        /// <summary>
        /// Numbering skips index52: this index51 field is followed directly by index53. That gives
        /// 52 fields from index0 to index51 and 28 from index53 to index80, 80 in all.
        /// </summary>
        public static String clockTimeZone_list_index51 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index51";
        /// <summary>
        /// From here to index80, the field number and the key suffix match one for one again.
        /// </summary>
        public static String clockTimeZone_list_index53 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index53";
        public static String clockTimeZone_list_index54 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index54";
        public static String clockTimeZone_list_index55 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index55";
        public static String clockTimeZone_list_index56 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index56";
        public static String clockTimeZone_list_index57 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index57";
        public static String clockTimeZone_list_index58 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index58";
        public static String clockTimeZone_list_index59 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index59";
        public static String clockTimeZone_list_index60 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index60";
        public static String clockTimeZone_list_index61 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index61";
        public static String clockTimeZone_list_index62 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index62";
        public static String clockTimeZone_list_index63 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index63";
        public static String clockTimeZone_list_index64 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index64";
        public static String clockTimeZone_list_index65 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index65";
        public static String clockTimeZone_list_index66 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index66";
        public static String clockTimeZone_list_index67 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index67";
        public static String clockTimeZone_list_index68 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index68";
        public static String clockTimeZone_list_index69 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index69";
        public static String clockTimeZone_list_index70 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index70";
        public static String clockTimeZone_list_index71 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index71";
        public static String clockTimeZone_list_index72 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index72";
        public static String clockTimeZone_list_index73 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index73";
        public static String clockTimeZone_list_index74 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index74";
        public static String clockTimeZone_list_index75 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index75";
        public static String clockTimeZone_list_index76 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index76";
        public static String clockTimeZone_list_index77 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index77";
        public static String clockTimeZone_list_index78 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index78";
        public static String clockTimeZone_list_index79 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index79";
        /// <summary>
        /// index80 is the highest time-zone key declared, so a list built from these fields ends
        /// here.
        /// </summary>
        public static String clockTimeZone_list_index80 = "logiclPar.setup.genPar.clock.clockTimeZone_list_index80";
    }
}
