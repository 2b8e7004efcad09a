/*
 * Fills a clock property grid (PGClock) from a Clock model. Build adds a root category headed by
 * the clock's description, then three list-style child properties linked to the clock object and
 * the member names TimeZone, Master and Frequence. As each child is created, its new id is stored
 * on the grid (IdTimeZone, IdMaster, IdFrequence). PopulateValue later compares an event's
 * property id with these stored ids and hands back the localized labels for the matching list, so
 * Build must run on a grid before PopulateValue is asked about it. The Get...Values arrays must
 * keep the same order and count as the value/label pairs set in Build.
 */
using System;
using System.Text;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Model;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Internationalization;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
    /// <summary>
    /// Holds no state of its own; every member is static and works through the PGClock passed in,
    /// which keeps the property list and the stored ids.
    /// </summary>
    class PGClockBuilder
    {

        /// <summary>
        /// Builds the clock's section of the grid: a root category headed by c.Description, its
        /// name and comment labels, then the child properties. A null grid makes the call do
        /// nothing. Because c is dereferenced right away, it must not be null.
        /// </summary>
        public static void Build(PGClock pg, Clock c)
        {
            if (pg == null)
                return;

            PropertyEnumerator rootEnum = null;

            // The root category gets a fresh id from pg.NewId() and is recorded in pg.PropList, as
            // each child appended below is.
            rootEnum = pg.AppendRootCategory(pg.NewId(), c.Description);
            pg.PropList.Add(rootEnum);

            // Name and comment labels are keyed by property id, so these attach to the category
            // just appended.
            pg.AddPrpNameLabel(rootEnum.Property.Id, ClockDescriptor.Description);
            pg.AddPrpCommentLabel(rootEnum.Property.Id, ClockDescriptor.Comment);

            // Children are added only after the root exists, because each one is appended under
            // rootEnum.
            AddProperties(pg, c, rootEnum);
        }

        /// <summary>
        /// Appends three children under rootEnum in a fixed order: time zone, master, frequence.
        /// Each follows the same steps: append with a new id that is also stored on pg, set the
        /// list feel, optionally set value/label pairs, add the property to PropList, then attach
        /// its name and comment labels.
        /// </summary>
        static void AddProperties(PGClock pg, Clock c, PropertyEnumerator rootEnum)
        {
            PropertyEnumerator propEnum = null;

            // Read once, before any child is built. A Master value above zero leaves the frequence
            // property enabled, while zero or a negative value disables it. Only the value at
            // build time counts within this method.
            bool enabledEnabled = (c.Master > 0);

            //timezone
            {
                // The assignment inside the argument list stores the new id on pg.IdTimeZone. That
                // stored id is how PopulateValue later recognises this property.
                propEnum = pg.AppendProperty(rootEnum, pg.IdTimeZone = pg.NewId(), "$timeZone", c, "TimeZone", "$timeZone");
                // Uses the feel registered under "list", the same one the other two children use,
                // so the property is edited by picking from a set of entries.
                propEnum.Property.Feel = pg.GetRegisteredFeel("list");
                // ResetDisplayedValues takes a flat array of alternating value and label, here 80
                // pairs: values 0 to 80 with 52 left out. Because 52 is absent, a TimeZone of 52
                // is not among the choices. The value at list position n is n for n below 52 but n
                // + 1 from position 52 on; for example, position 52 holds value 53.
                propEnum.Property.Value.ResetDisplayedValues(true, new object[] {
                0 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index0), 
                1 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index1), 
                2 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index2), 
                3 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index3), 
                4 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index4), 
                5 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index5), 
                6 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index6), 
                7 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index7),
                8 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index8), 
                9 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index9),
                10 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index10),
                11 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index11),
                12 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index12),
                13 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index13),
                14 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index14),
                15 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index15),
                16 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index16),
                17 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index17),
                18 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index18),
                19 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index19),
                20 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index20),
                21 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index21),
                22 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index22),
                23 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index23),
                24 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index24),
                25 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index25),
                26 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index26), 
                27 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index27),
                28 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index28), 
                29 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index29), 
                30 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index30), 
                31 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index31),
                32 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index32),
                33 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index33),
                34 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index34),
                35 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index35),
                36 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index36),
                37 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index37),
                38 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index38),
                39 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index39),
                40 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index40),
                41 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index41),
                42 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index42),
                43 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index43),
                44 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index44),
                45 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index45),
                46 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index46),
                47 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index47),
                48 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index48),
                49 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index49),
                50 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index50),
                51 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index51),
                //skip 52
                53 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index53),
                54 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index54),
                55 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index55),
                56 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index56),
                57 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index57),
                58 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index58),
                59 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index59),
                60 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index60),
                61 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index61),
                62 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index62),
                63 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index63),
                64 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index64),
                65 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index65),
                66 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index66), 
                67 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index67),
                68 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index68), 
                69 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index69), 
                70 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index70), 
                71 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index71),
                72 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index72),
                73 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index73),
                74 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index74),
                75 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index75),
                76 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index76),
                77 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index77),
                78 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index78),
                79 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index79),
                80 , Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index80)});
                pg.PropList.Add(propEnum);
                pg.AddPrpNameLabel(propEnum.Property.Id, ClockDescriptor.TimeZoneDescription);
                pg.AddPrpCommentLabel(propEnum.Property.Id, ClockDescriptor.TimeZoneComment);
            }

            //master
            {
                // Stores its id on pg.IdMaster. Unlike the other two lists, no value/label pairs
                // are set here; its two labels come from GetMasterValues when PopulateValue
                // answers for this id.
                propEnum = pg.AppendProperty(rootEnum, pg.IdMaster = pg.NewId(), "$master",
                    c, "Master", "$master");
                propEnum.Property.Feel = pg.GetRegisteredFeel("list");

                pg.PropList.Add(propEnum);

                pg.AddPrpNameLabel(propEnum.Property.Id, ClockDescriptor.MasterDescription);
                pg.AddPrpCommentLabel(propEnum.Property.Id, ClockDescriptor.MasterComment);
            }


            //frequenza
            {
                // Stored on pg.IdFrequence so PopulateValue can match it. This is the last child,
                // and the only one in this method that is hidden or disabled.
                propEnum = pg.AppendProperty(rootEnum, pg.IdFrequence = pg.NewId(), "$frequence",
                    c, "Frequence", "$frequence");

                propEnum.Property.Feel = pg.GetRegisteredFeel("list");

                // Six pairs: 0 with an empty label, then 600, 1800, 3600, 21600 and 86400, each
                // with its own localized label. A Frequence of 0 therefore shows as blank, and a
                // value outside these six is not among the choices.
                propEnum.Property.Value.ResetDisplayedValues(true, new object[] {
                                0 , "",
                                600 , Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index0),
                                1800 , Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index1),
                                3600 , Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index2),
                                21600 , Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index3),
                                86400 , Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index4)
                                                      });

                pg.PropList.Add(propEnum);

                pg.AddPrpNameLabel(propEnum.Property.Id, ClockDescriptor.FrequenceDescription);
                pg.AddPrpCommentLabel(propEnum.Property.Id, ClockDescriptor.FrequenceComment);

                // Frequence is hidden as soon as it is created, whatever Master holds.
                pg.ShowProperty(propEnum, false);
                // Apart from hiding it, the property is also disabled when Master was zero or
                // below at build time. For example, Master 0 gives a hidden and disabled property,
                // while Master 1 gives a hidden but enabled one.
                if (!enabledEnabled) pg.EnableProperty(propEnum, false);
            }
        }

        /// <summary>
        /// Answers a request for displayed values by comparing e.PropertyEnum.Property.Id with the
        /// three ids Build stored, then sets e.DisplayedValues to the matching label array. For any
        /// other property it returns without touching e. Each call builds a fresh array from the
        /// localized resources, so the labels follow the current resource lookup at the time of the
        /// request.
        /// </summary>
        public static void PopulateValue(PGClock pg, DisplayedValuesNeededEventArgs e)
        {
            string[] values = null;

            // The ids are checked in the order time zone, master, frequence, and the first match
            // decides which label array is used.
            if (pg.IdTimeZone == e.PropertyEnum.Property.Id)
            {
                values = GetTimeZoneValues();
            }
            else if (pg.IdMaster == e.PropertyEnum.Property.Id)
            {
                values = GetMasterValues();
            }
            else if (pg.IdFrequence == e.PropertyEnum.Property.Id)
            {
                values = GetFrequencealues();
            }
            else return;

            // Reached only when one of the three ids matched, so values always holds a newly built
            // array here and never null.
            e.DisplayedValues = values;
        }


        /// <summary>
        /// Returns the labels in the order of the values Build gives: resource indexes 0 to 80
        /// without 52, 80 entries in all.
        /// </summary>
        public static string[] GetTimeZoneValues()
        {
            // Builds the array inline in the same order as the pairs in Build, so array position n
            // matches the value at position n there. For example, position 51 is label index51 for
            // value 51, and position 52 is label index53 for value 53. Adding or removing an entry
            // in one place without the other would shift every later label against its value.
            return new string[] { Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index0), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index1), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index2), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index3), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index4), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index5), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index6), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index7), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index8), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index9), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index10), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index11), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index12), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index13), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index14), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index15), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index16), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index17), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index18), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index19), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index20), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index21), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index22), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index23), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index24), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index25), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index26), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index27), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index28), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index29), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index30), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index31), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index32), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index33), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index34), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index35), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index36), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index37), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index38), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index39), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index40), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index41), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index42), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index43), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index44), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index45), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index46), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index47), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index48), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index49), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index50), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index51), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index53), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index54), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index55), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index56), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index57), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index58), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index59), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index60), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index61), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index62), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index63), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index64), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index65), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index66), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index67), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index68), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index69), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index70), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index71), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index72), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index73), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index74), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index75), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index76), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index77), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index78), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index79), Localize.RM.GetString(ClockDescriptor.clockTimeZone_list_index80)};
        }

        /// <summary>
        /// Returns two labels, clockMode_list_index0 then clockMode_list_index1. Build sets no
        /// value pairs for Master, so within this class these are the only labels the master list
        /// gets.
        /// </summary>
        public static string[] GetMasterValues()
        {
            // A new two-element array is built on each call, so callers may keep or change it
            // without affecting later requests.
            return new string[] { Localize.RM.GetString(ClockDescriptor.clockMode_list_index0), Localize.RM.GetString(ClockDescriptor.clockMode_list_index1) };
        }

        /// <summary>
        /// Returns the interval labels in the same order as values 0 to 86400, starting with the
        /// empty label that Build pairs with 0.
        /// </summary>
        public static string[] GetFrequencealues()
        {
            // Six entries line up one-to-one with the six values in Build. For example, position 3
            // is clockFrequence_list_index2, which Build pairs with 3600. The empty first entry
            // keeps that alignment by matching value 0.
            return new string[] { "", Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index0), Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index1), Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index2), Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index3), Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index4) };
        }
    }
}
