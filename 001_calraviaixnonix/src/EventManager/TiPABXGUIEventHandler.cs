/*
 * Handles GUI events for the TiPABX configuration project. It accepts or refuses item insertions
 * and property changes, keeps derived values such as IDs, l_der positions, expansion limits and
 * PrjMaxAux in step, and swaps the nation resource files in the working folder. The public
 * RunEvent overloads look up the item by cid and route it to PageEvent, LinkEvent or one of the
 * two CommandEvent overloads. They run TestProjectValidity afterwards only when the routed handler
 * set checkProj. Project state is read and written through prj: PrjMaxDer, PrjMaxLu, PrjMaxAux and
 * the item lists of prj.Pages, where positions 1 to 3 are searched for derivato items and
 * positions 4 and 5 gate linea insertions. The handler's own state is _sessionIDs, which
 * SetBusySessionIDs fills before a derivato is inserted and SetDefaultExtensionGroup reads after
 * it, so those two calls must keep that order.
 */
using System;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using CalraVia.Core;
using CalraVia.Core.Exceptions;
using calravia.ixnonix.Utility;
using calravia.ixnonix.Entity2;
using calravia.ixnonix.Entity2.Project;
using CalraVia.Core.Utils;
using CalraVia.Converters.AudioConverter;
using System.IO;
using System.Xml;
using System.Collections.Generic;


namespace calravia.ixnonix.EventManager
{
	/// <summary>
	/// Gestisce gli eventi legati alla GUI per la famiglia TiPABX
	/// </summary>
	internal class TiPABXGUIEventHandler : IGUIEventHandler
	{
		#region classi interne

		/// <summary>
		/// Configuration ids compared against Item.Cid, GUIObj.Cid and page Cid values: 1 to 7 name
		/// pages, and 101 and up name commands. The page values 2, 5 and 6 are the ones
		/// DerivatiPage maps to offsets 0, 1 and 2 when computing l_der.
		/// </summary>
		private enum TPABXCid
		{
			MainPage	    = 1,
            DerivatiPage1   = 2,
			LineePage1		= 3,
			PABXPage		= 4,
            DerivatiPage2   = 5,
            DerivatiPage3   = 6,
            LineePage2      = 7,
			PABXCmd			= 101,
			VCTCmd			= 102,
			LineeCmd		= 103,
			DerivatiCmd		= 104,
			BTDerCmd		= 107,
			NoBTDerCmd		= 108,
			LineaCmd		= 109,
			SogenteSonCmd	= 110,
			SetupCmd		= 111,
			ScenariCmd		= 112,
			BlocksCmd		= 113,
			CommandsCmd		= 114,
			NationsCmd		= 115,
			AddressBookCmd	= 116
		}

		#endregion

        /// <summary>
        /// Name of the subfolder of the working folder that receives the unzipped language audio;
        /// ManageNationChange deletes it recursively before CopyDefaultNationFiles refills it.
        /// </summary>
        private const string AudioFilesSubFolder = "wav";
        
        #region IGUIEventHandler Members

        /// <summary>
        /// Entry point for page, command and link events. It returns DISABLED when
        /// DefaultGUIEventHandler.EventEnabled rejects the action, and ERROR when the routed
        /// handler returns false or when it asked for a project check and TestProjectValidity
        /// fails. Otherwise it returns OK, including for item types that have no case below.
        /// </summary>
        public EventExitStatus RunEvent(Project prj, GUI gui, int cid, EventType action, out string errMsg)
		{
            errMsg = string.Empty;
            if (!DefaultGUIEventHandler.EventEnabled(action))
                return EventExitStatus.DISABLED;

            Item item = gui.GetItem(cid);

			// An unknown cid surfaces as a BTException rather than as an exit status, so callers
			// see it as an error and not as a refused action.
			if(item == null)
				throw new BTException("$Item not found.");

            // Handlers set this to request a validity pass over all pages; it stays false for item
            // types that are not routed here.
            bool checkProj = false;
			switch(item.Type)
			{
				case ItemType.Page:
					if (!PageEvent(prj, gui, item, cid, action, out checkProj, out errMsg))
                        return EventExitStatus.ERROR;
					break;

				case ItemType.Command:
					if (!CommandEvent(prj, gui, item, cid, action, out checkProj, out errMsg))
                        return EventExitStatus.ERROR;
					break;

				case ItemType.Link:
					if (!LinkEvent(prj, gui, item, cid, action, out checkProj, out errMsg))
                        return EventExitStatus.ERROR;
					break;
			}
            
            // When a handler returns false this method has already returned ERROR above, so the
            // validity pass only runs after a handler succeeded and asked for it.
            if (checkProj && !TestProjectValidity(prj, gui))
                return EventExitStatus.ERROR;
            
            return EventExitStatus.OK;
		}

        /// <summary>
        /// This overload, which carries the new value as a string, returns OK at once without
        /// consulting EventEnabled or looking up the item.
        /// </summary>
        public EventExitStatus RunEvent(Project prj, GUI gui, int cid, string confTag, string previousValue, string currentValue, EventType action, out string errMsg)
        {
            errMsg = string.Empty;                        
            return EventExitStatus.OK;
        }
        
        /// <summary>
        /// Entry point for property changes. Only Command items are routed, to the CommandEvent
        /// overload that receives the tag, the previous value and the changed Property; pages and
        /// links fall through to OK.
        /// </summary>
        public EventExitStatus RunEvent(Project prj, GUI gui, int cid, string confTag, string previousValue, Property sourceProperty, EventType action, out string errMsg)
		{
            errMsg = string.Empty;
            if (!DefaultGUIEventHandler.EventEnabled(action))
                return EventExitStatus.DISABLED;

            Item item = gui.GetItem(cid);
          
			if(item == null)
				throw new BTException("$Item not found.");

            bool checkProj = false;
			switch(item.Type)
			{
				case ItemType.Command:
					if (!CommandEvent(prj, gui, item, cid, confTag, previousValue, sourceProperty, action, out checkProj, out errMsg))
                        return EventExitStatus.ERROR;

					break;
			}

            if (checkProj && !TestProjectValidity(prj, gui))
                return EventExitStatus.ERROR;

            return EventExitStatus.OK;
		}

        /// <summary>
        /// Refreshes the read-only state of the three call-block properties of a derivato item
        /// (BTDerCmd or NoBTDerCmd) from its ab_loc_call value, without raising change
        /// notifications. Null items, other cids and items with no properties are left untouched
        /// and still give OK.
        /// </summary>
        public EventExitStatus RunEvent(calravia.ixnonix.Entity2.Project.GUIObjectInst item, out string errMsg)
        {
            errMsg = string.Empty;

            if (item != null)
            {
                if (item.Cid == GetNumeric(TPABXCid.BTDerCmd) || item.Cid == GetNumeric(TPABXCid.NoBTDerCmd))
                {
                    if (item.Properties != null && item.Properties.Count > 0)
                    {
                        // When ab_loc_call is "1", all three blocks are forced to "0" and locked.
                        // Any other value unlocks them and leaves their values as they are.
                        // CheckBlocks applies the same rule during a live change and also notifies
                        // the changes.
                        if (item.Properties["ab_loc_call"].PValue1.Equals("1"))
                        {
                            item.Properties.SetValue("blocco_chiamate_intern", "0");

                            item.Properties.SetValue("blocco_chiamate_progr", "0");

                            item.Properties.SetValue("blocco_ch_cell", "0");

                            item.Properties["blocco_chiamate_intern"].GUIAttribute.ReadOnly = true;

                            item.Properties["blocco_chiamate_progr"].GUIAttribute.ReadOnly = true;

                            item.Properties["blocco_ch_cell"].GUIAttribute.ReadOnly = true;
                        }
                        else
                        {
                            item.Properties["blocco_chiamate_intern"].GUIAttribute.ReadOnly = false;

                            item.Properties["blocco_chiamate_progr"].GUIAttribute.ReadOnly = false;

                            item.Properties["blocco_ch_cell"].GUIAttribute.ReadOnly = false;
                        }
                    }
                }
            }

            return EventExitStatus.OK;
        }

        /// <summary>
        /// Navigation from the main page: LineeCmd opens LineePage1 (cid 3) and DerivatiCmd opens
        /// DerivatiPage1 (cid 2) through the shared controller. Items on other pages and other cids
        /// do nothing and return OK.
        /// </summary>
        public EventExitStatus RunEvent(calravia.ixnonix.Entity2.Project.PageInst page, calravia.ixnonix.Entity2.Project.ItemInst item, out string errMsg)
        {
            errMsg = string.Empty;

            int pageCid = page.Cid;
            if (pageCid == GetNumeric(TPABXCid.MainPage))
            {
                switch (item.Cid)
                {
                    case (int)TPABXCid.LineeCmd:
                        // GoToPage takes a short, hence the cast of the page cid.
                        IXNONIXHelper.controller.GoToPage((short)GetNumeric(TPABXCid.LineePage1));
                        break;
                    case (int)TPABXCid.DerivatiCmd:
                        IXNONIXHelper.controller.GoToPage((short)GetNumeric(TPABXCid.DerivatiPage1));
                        break;
                }
            }

            return EventExitStatus.OK;
        }
        #endregion

        #region métodi protetti

        /// <summary>
        /// No page event needs handling: it reports success without a project check, so a page
        /// event ends as OK unless EventEnabled disables it or the item is missing.
        /// </summary>
        private bool PageEvent(Project prj, GUI gui, Item item, int cid, EventType action, out bool checkProj, out string errMsg)
        {
            errMsg = string.Empty;
            checkProj = false;

            return true;
        }

        /// <summary>
        /// Links likewise need no handling and report success without a project check.
        /// </summary>
        private bool LinkEvent(calravia.ixnonix.Entity2.Project.Project prj, GUI gui, calravia.ixnonix.Entity2.Item item, int cid, EventType action, out bool checkProj, out string errMsg)
        {
            errMsg = string.Empty;
            checkProj = false;
            
            return true;
        }

        /// <summary>
        /// Handles the insertion, removal and move of command items. Only BTDerCmd, NoBTDerCmd and
        /// LineaCmd before insertion can veto the action, through the returned executeOk. The
        /// remaining branches recompute derived values after the fact and do not change the result.
        /// Several if blocks can match the same cid, and they run in the order written.
        /// </summary>
        private bool CommandEvent(Project prj, GUI gui, calravia.ixnonix.Entity2.Item item, int cid, EventType action, out bool checkProj, out string errMsg)
        {
            bool executeOk = true;

            errMsg = string.Empty;
            checkProj = false;

            // If the routed item is not an Entity2.Command instance, this cast throws
            // InvalidCastException.
            calravia.ixnonix.Entity2.Command command = (calravia.ixnonix.Entity2.Command)item;

            if (command.Cid == GetNumeric(TPABXCid.BTDerCmd) || command.Cid == GetNumeric(TPABXCid.NoBTDerCmd))
            {
                // Before a derivato is inserted, TestInserimentoDerivato decides from
                // prj.PageIndex and PrjMaxDer whether the target page is open. The session ids
                // already in use are also recorded here, so the after_item_added step can tell
                // which item is the new one.
                if (action == EventType.before_item_added)
                {
                    checkProj = true;
                    executeOk = TestInserimentoDerivato(prj, gui, cid);
                    //Ogni volta prima di inserire nuovo item nella gui di ilogic, va aggiornata la lista dei sessionids utilizzati
                    //da SessionIdProvider per il nuovo item inserito dell'utente in modo da non avere collisioni di iids in ilogic
                    SetBusySessionIDs(prj);
                }

                // After insertion, the new derivato may be moved into a group that has room, and
                // it becomes the master if it is the only derivato. SetDefaultExtensionGroup
                // depends on _sessionIDs as filled in the before_item_added step above.
                if (action == EventType.after_item_added)
                {
                    SetDefaultExtensionGroup(prj);
                    SetDefaultTestPostoOperatore(prj);
                }
            }

            // TestInserimentoLinea vetoes a linea insertion when the target page is not one of the
            // linea pages, or when it is the second one and that page is closed.
            if (command.Cid == GetNumeric(TPABXCid.LineaCmd) && action == EventType.before_item_added)
            {
                checkProj = true;
                executeOk = TestInserimentoLinea(prj, gui, cid);
            }

            // After any add, remove or move of a sound source, every sound source is renumbered
            // from 1 in page order.
            if (command.Cid == GetNumeric(TPABXCid.SogenteSonCmd))
            {
                if (action == EventType.after_item_added || action == EventType.after_item_removed || action == EventType.after_item_moved)
                    GenerateSorgSonID(prj, gui);
            }

            // Derivati are renumbered the same way, and each l_der value is recomputed from the
            // item's square on its page, since a move can change both.
            if (command.Cid == GetNumeric(TPABXCid.BTDerCmd) || command.Cid == GetNumeric(TPABXCid.NoBTDerCmd))
            {
                if (action == EventType.after_item_added || action == EventType.after_item_removed || action == EventType.after_item_moved)
                {
                    GenerateDerivatiID(prj, gui);
                    GenerateDerivatiLDer(prj, gui);
                }
            }

            // Linea items get the same contiguous renumbering after any add, remove or move.
            if (command.Cid == GetNumeric(TPABXCid.LineaCmd))
            {
                if (action == EventType.after_item_added || action == EventType.after_item_removed || action == EventType.after_item_moved)
                    GenerateLinUrbID(prj, gui);
            }
            
            // A new VCTCmd item gets its videoCITO values checked and reset (updValues true); the
            // returned message is discarded here.
            if (command.Cid == GetNumeric(TPABXCid.VCTCmd) && action == EventType.after_item_added)
            { 
                GenerateVideoCITOdefValues(prj, gui, true);
            }

            return executeOk;
        }

        /// <summary>
        /// Handles property changes on command items, keyed by the configuration tag of the changed
        /// property. Derivato commands return as soon as their tag branches have run, so they never
        /// reach the VCT and expansions branches below.
        /// </summary>
        private bool CommandEvent(Project prj, GUI gui, calravia.ixnonix.Entity2.Item item, int cid, string confTag, string previousValue, Property sourceProperty, EventType action, out bool checkProj, out string errMsg)
		{
            errMsg = string.Empty;
            checkProj = false;
            bool executeOk = true;

            calravia.ixnonix.Entity2.Command command = (calravia.ixnonix.Entity2.Command)item;
            // The item instance that owns the changed property; every revert below writes to this
            // instance, so the old value is restored on the same item.
            GUIObjectInst sourcePropInstance = sourceProperty.ItemInst;

            // Changing the nation on the PABX command swaps the working files and reloads the
            // defaults. ManageNationChange reports its failures in message boxes, and they do not
            // change the result returned here.
            if (command.Cid == GetNumeric(TPABXCid.PABXCmd) && action == EventType.on_property_changed && confTag.Equals("nation"))
            {
                //unico comando a gestire, richiama l'evento per gestire i vincoli di dipendenza
                //con gli altri links
                ManageNationChange(prj, gui, previousValue, sourceProperty.PValue1);
            }

            // Derivato tags not listed below pass without effect and return true.
            if ((command.Cid == GetNumeric(TPABXCid.BTDerCmd) || command.Cid == GetNumeric(TPABXCid.NoBTDerCmd)) && action == EventType.on_property_changed)
            {
                // ab_loc_call locks or unlocks the three call-block properties through
                // CheckBlocks.
                if (confTag.Equals("ab_loc_call"))
                {
                    CheckBlocks(prj, gui, confTag, sourceProperty);
                }

                // CheckDerivatoFunctions keeps the four function flags of a derivato consistent
                // and may raise further change notifications for the flags it rewrites.
                if (confTag.Equals("tipo_derivato.segreteria") || confTag.Equals("tipo_derivato.fax") || confTag.Equals("tipo_derivato.modem") || confTag.Equals("tipo_derivato.posto_operatore"))
                {
                    CheckDerivatoFunctions(prj, gui, confTag, sourceProperty);
                }

                // The master flag is the only derivato change that can fail: TestPostoOperatore
                // reverts a second master and returns false.
                if (confTag.Equals("tipo_derivato.master"))
                {
                    executeOk = TestPostoOperatore(prj, gui, confTag, sourceProperty);
                }

                if (confTag.Equals("group"))
                {
                    CheckExtensionGroup(prj, gui, confTag, sourceProperty);
                }


                return executeOk;
            }

            // VCT handset properties: changes to the videoCITO tags and to CITO1 and CITO2 can be
            // reverted to previousValue.
            if (command.Cid == GetNumeric(TPABXCid.VCTCmd) && action == EventType.on_property_changed)
            {
                // The length test keeps Substring from throwing on tags shorter than nine
                // characters, such as CITO1.
                if (confTag.Length >= 9 && confTag.Substring(0, 9).Equals("videoCITO"))
                {
                    // A new value that is empty, or not greater than PrjMaxDer, is sent back to
                    // previousValue, except that the 12, 13, 22 and 23 tags accept an empty value.
                    // Example with PrjMaxDer 16: videoCITO11 set to 10 reverts and set to 17
                    // stays; videoCITO12 set to empty stays. A non-empty value that is not numeric
                    // makes Convert.ToInt32 throw FormatException.
                    if (String.IsNullOrEmpty(sourceProperty.PValue1.ToString()) || System.Convert.ToInt32(sourceProperty.PValue1.ToString()) <= prj.PrjMaxDer)
                    {
                        if (confTag.Equals("videoCITO12") || confTag.Equals("videoCITO13") || confTag.Equals("videoCITO22") || confTag.Equals("videoCITO23"))
                        {
                            if (!String.IsNullOrEmpty(sourceProperty.PValue1.ToString()))
                                sourcePropInstance.Properties.SetValue(confTag, previousValue);
                        }
                        else
                        {
                            sourcePropInstance.Properties.SetValue(confTag, previousValue);
                        }
                    }
                }
                else if (confTag.Equals("CITO1") || confTag.Equals("CITO2"))
                {
                    if (String.IsNullOrEmpty(sourceProperty.PValue1.ToString()))
                    {
                        sourcePropInstance.Properties.SetValue(confTag, previousValue);
                    }
                }
            }

            // Expansion change. For DerivatiCmd and LineeCmd, a decrease is refused while the
            // pages that would disappear still hold items. An accepted change updates PrjMaxDer or
            // PrjMaxLu and recomputes PrjMaxAux. The tag test does not check the cid first, so any
            // other command that reaches here with this tag returns true with nothing changed.
            if (confTag.Equals("expansions") && action == EventType.on_property_changed)
			{
                bool changePropOk = true;
                //prendo il valore intero della nuova propertycombo scelto dall'utente
                int expansionValue = System.Convert.ToInt32(sourceProperty.PValue1);
                errMsg = string.Empty;
                if (command.Cid == GetNumeric(TPABXCid.DerivatiCmd) || command.Cid == GetNumeric(TPABXCid.LineeCmd))
                {
                    //se il nuovo valore è minore del precedemnte, bisogna verificare che non ci siano pagine d'espansione
                    //con item all'interno
                    if (System.Convert.ToInt32(previousValue) > System.Convert.ToInt32(sourceProperty.PValue1))
                    {
                        //caso dei derivati
                        if (command.Cid == GetNumeric(TPABXCid.DerivatiCmd))
                        {
                            // Derivati example: lowering to 8 needs prj.Pages[2] and prj.Pages[3]
                            // to be empty, and lowering to 16 needs prj.Pages[3] to be empty.
                            // Otherwise the value is put back to previousValue and the change
                            // fails.
                            if ((expansionValue == 8 && prj.Pages[2].GetItemsCount() + prj.Pages[3].GetItemsCount() > 0) ||
                                (expansionValue == 16 && prj.Pages[3].GetItemsCount() > 0))
                            {
                                sourcePropInstance.Properties.SetValue("expansions", previousValue);
                                changePropOk = false;
                            }
                        }

                        //caso delle linee
                        if (command.Cid == GetNumeric(TPABXCid.LineeCmd) && expansionValue == 2 && prj.Pages[5].GetItemsCount() > 0)
                        {
                            // Reached only when linee are lowered to 2 while prj.Pages[5] still
                            // holds items.
                            sourcePropInstance.Properties.SetValue("expansions", previousValue);
                            changePropOk = false;
                        }
                    }

                    if (changePropOk)
                    {
                        if (command.Cid == GetNumeric(TPABXCid.DerivatiCmd))
                        {
                            prj.PrjMaxDer = expansionValue;
                        }
                        else
                        {
                            prj.PrjMaxLu = expansionValue;
                        }

                        // PrjMaxAux is rebuilt from 4, plus 2 when PrjMaxDer is 16 or 4 when it is
                        // 24, plus 2 when PrjMaxLu is 4. Example: PrjMaxDer 16 and PrjMaxLu 4 give
                        // 4 + 2 + 2 = 8; PrjMaxDer 24 and PrjMaxLu 2 give 4 + 4 = 8; PrjMaxDer 8
                        // and PrjMaxLu 2 give 4.
                        prj.PrjMaxAux = 4;
                        prj.PrjMaxAux += ((prj.PrjMaxDer == 16) ? 2 : 0);
                        prj.PrjMaxAux += ((prj.PrjMaxDer == 24) ? 4 : 0);
                        prj.PrjMaxAux += ((prj.PrjMaxLu == 4) ? 2 : 0);
                    }

                    // The videoCITO values are checked against the current PrjMaxDer without being
                    // changed (updValues false). This check runs even when the change was refused,
                    // and its message is shown below.
                    if (command.Cid == GetNumeric(TPABXCid.DerivatiCmd))
                    {
                        errMsg = GenerateVideoCITOdefValues(prj, gui, false);
                    }
                }

                // A project validity pass is requested only when the value was reverted.
                checkProj = !changePropOk;

                // A refusal replaces any videoCITO message with the single unableToChangeMaxDer
                // text. When the change is accepted, the videoCITO message, if any, is still shown
                // as an error box while the method returns true.
                errMsg = changePropOk ? errMsg : GenericUtility.GetString("err.onPropChg.unableToChangeMaxDer");

                if (!errMsg.Equals(string.Empty))
                    MessageBox.Show(errMsg, GenericUtility.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                return changePropOk;
            }

            return true;
        }
        #region override derivati

        /// <summary>
        /// Raises the limits of DerivatiPage1 by one expansion of 4: the page's MaxItemsAllowed and
        /// the Max of both the BTDerCmd and NoBTDerCmd admissible items. It throws BTException,
        /// before anything is changed, when the page or either admissible item is missing.
        /// </summary>
        private void RuleInserimentoEspansioneDerivato(Project prj, GUI gui, int cid)
        {
            Page consolePage = gui.GetPage(GetNumeric(TPABXCid.DerivatiPage1));
            if (consolePage == null)
                throw new BTException("$Page derivati not found.");

            PageItem BTPBXderivatoPageItem = GetAdmissiblePageItem(consolePage, GetNumeric(TPABXCid.BTDerCmd));
            PageItem derivatoPageItem = GetAdmissiblePageItem(consolePage, GetNumeric(TPABXCid.NoBTDerCmd));
            if (BTPBXderivatoPageItem == null || derivatoPageItem == null)
                throw new BTException("$Item not admissible for this page.");

            consolePage.MaxItemsAllowed += 4;
            BTPBXderivatoPageItem.Max += 4;
            derivatoPageItem.Max += 4;
        }

        /// <summary>
        /// Inverse of RuleInserimentoEspansioneDerivato: lowers the same three limits by 4, with
        /// the same checks for a missing page or admissible item.
        /// </summary>
        private void RuleCancellazioneEspansioneDerivato(Project prj, GUI gui, int cid)
        {
            Page consolePage = gui.GetPage(GetNumeric(TPABXCid.DerivatiPage1));
            if (consolePage == null)
                throw new BTException("$Page derivati not found.");

            PageItem BTPBXderivatoPageItem = GetAdmissiblePageItem(consolePage, GetNumeric(TPABXCid.BTDerCmd));
            PageItem derivatoPageItem = GetAdmissiblePageItem(consolePage, GetNumeric(TPABXCid.NoBTDerCmd));
            if (BTPBXderivatoPageItem == null || derivatoPageItem == null)
                throw new BTException("$Item not admissible for this page.");

            consolePage.MaxItemsAllowed -= 4;
            BTPBXderivatoPageItem.Max -= 4;
            derivatoPageItem.Max -= 4;
        }

        /// <summary>
        /// Raises LineePage1's MaxItemsAllowed and the Max of its LineaCmd admissible item by 2,
        /// one linea expansion. It throws BTException if the page or the admissible item is
        /// missing.
        /// </summary>
        private void RuleInserimentoEspansioneLineaUrb(Project prj, GUI gui, int cid)
        {
            Page consolePage = gui.GetPage(GetNumeric(TPABXCid.LineePage1));
            if (consolePage == null)
                throw new BTException("$Page derivati not found.");

            PageItem lineaPageItem = GetAdmissiblePageItem(consolePage, GetNumeric(TPABXCid.LineaCmd));
            if (lineaPageItem == null)
                throw new BTException("$Item not admissible for this page.");

            consolePage.MaxItemsAllowed += 2;
            lineaPageItem.Max += 2;
        }

        /// <summary>
        /// Inverse of RuleInserimentoEspansioneLineaUrb: lowers the same two limits by 2.
        /// </summary>
        private void RuleCancellazioneEspansioneLineaUrb(Project prj, GUI gui, int cid)
        {
            Page consolePage = gui.GetPage(GetNumeric(TPABXCid.LineePage1));
            if (consolePage == null)
                throw new BTException("$Page derivati not found.");

            PageItem lineaPageItem = GetAdmissiblePageItem(consolePage, GetNumeric(TPABXCid.LineaCmd));
            if (lineaPageItem == null)
                throw new BTException("$Item not admissible for this page.");

            consolePage.MaxItemsAllowed -= 2;
            lineaPageItem.Max -= 2;
        }
        #endregion

        /// <summary>
        /// Allows at most one master derivato across prj.Pages[1] to prj.Pages[3]. Items are
        /// counted only when the changed tag is tipo_derivato.master and its new value is "1", and
        /// the count includes the item being changed. Example: one existing master plus this item
        /// gives 2, so this item's flag goes back to "0", an error box is shown and false is
        /// returned. Clearing the flag leaves the count at 0 and returns true.
        /// </summary>
        private bool TestPostoOperatore(Project prj, GUI gui, string confTag, Property sourceProperty)
        {
            GUIObjectInst sourcePropInstance = sourceProperty.ItemInst;
            
            string errMsg = string.Empty;
            
            int numOperatorPost = 0;

            if (confTag.Equals("tipo_derivato.master") && sourcePropInstance.Properties["tipo_derivato.master"].PValue1.Equals("1"))
            {
                for (int index = 1; index < 4; index++)
                {
                    List<ItemInst> items = prj.Pages[index].GetItemsList();
                    foreach (ItemInst item in items)
                    {
                        numOperatorPost += item.Properties["tipo_derivato.master"].PValue1.Equals("1") ? 1 : 0;
                    }
                }
            }

            if (numOperatorPost > 1)
            {
                sourcePropInstance.Properties.SetValue("tipo_derivato.master", "0");
                MessageBox.Show(GenericUtility.GetString("err.onPropChg.unableToSetOperatorPost"), GenericUtility.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            

            if (numOperatorPost <= 1)
                return true;
            else
                return false;

        }

        /// <summary>
        /// Decides whether a derivato may be inserted on the page at prj.PageIndex. Position 1 is
        /// always allowed, position 2 unless PrjMaxDer is 8, position 3 only when PrjMaxDer is 24,
        /// and no other position. Example: with PrjMaxDer 16, an insertion on position 2 is allowed
        /// and one on position 3 is refused.
        /// </summary>
        private bool TestInserimentoDerivato(Project prj, GUI gui, int cid)
        {
            bool executeOk = true;


            switch (prj.PageIndex)
            {
                case 2:
                    if (prj.PrjMaxDer == 8)
                        executeOk = false;
                    break;
                case 3:
                    if (prj.PrjMaxDer != 24)
                    {
                        executeOk = false;
                    }
                    break;
                case 1:
                    break;
                default:
                    executeOk = false;
                    break;
            }


            return executeOk;
        }

        /// <summary>
        /// A linea may be inserted on position 4, and on position 5 unless PrjMaxLu is 2; any other
        /// position is refused. Example: with PrjMaxLu 4, both linea positions accept items.
        /// </summary>
        private bool TestInserimentoLinea(Project prj, GUI gui, int cid)
        {
            bool executeOk = true;

            switch (prj.PageIndex)
            {
                case 5:
                    if (prj.PrjMaxLu == 2)
                        executeOk = false;
                    break;
                case 4:
                    break;
                default:
                    executeOk = false;
                    break;
            }

            return executeOk;
        }

        /// <summary>
		/// Se cancello un derivato, controllo che eliminando questi 4 posti non superi il max
		/// </summary>
		/// <param name="command"></param>
		/// <param name="prj"></param>
		/// <param name="gui"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
        private bool TestCancellazioneEspansioneDerivato(Project prj, GUI gui, calravia.ixnonix.Entity2.Command command, out string errMsg)
		{
			errMsg						= string.Empty;

			Page consolePage			= gui.GetPage(GetNumeric(TPABXCid.DerivatiPage1));
			if(consolePage == null)
				throw new BTException("$Page derivati not found.");

            // The page instance is found by matching its GUIObj Cid against the page definition; a
            // project with no instance of that page throws BTException.
            PageInst consolePageInstance = null;
			foreach(PageInst pg in prj.Pages)
			{
				if(pg.GUIObj.Cid == consolePage.Cid)
				{
                    consolePageInstance		= pg;
					break;
				}
			}

			if(consolePageInstance == null)
				throw new BTException("$Instance of Page derivati not found.");

			// Counts only the derivato items (BTDerCmd and NoBTDerCmd) on the DerivatiPage1
			// instance; they must still fit after MaxItemsAllowed drops by 4. Example: with
			// MaxItemsAllowed 16, up to 12 items allow the removal, while 13 items give the
			// noCancEspDer message and false.
			int numItem					= 0;
            List<ItemInst> items = consolePageInstance.GetItemsList();

            foreach(ItemInst item in items)
			{
				if(item.GUIObj.Cid == GetNumeric(TPABXCid.BTDerCmd) || item.GUIObj.Cid == GetNumeric(TPABXCid.NoBTDerCmd))
					numItem++;
			}

			if(numItem <= consolePage.MaxItemsAllowed - 4)
				return true;

			errMsg						= GenericUtility.GetString("physicPar.ixnonix.msg.noCancEspDer");
			return false;
		}

		/// <summary>
		/// Se cancello una linea urbana, controllo che eliminando questi 2 posti non superi il max
		/// </summary>
		/// <param name="command"></param>
		/// <param name="prj"></param>
		/// <param name="gui"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
        private bool TestCancellazioneEspansioneLineaUrb(Project prj, GUI gui, calravia.ixnonix.Entity2.Command command, out string errMsg)
		{
			errMsg						= string.Empty;

			Page consolePage			= gui.GetPage(GetNumeric(TPABXCid.LineePage1));
			if(consolePage == null)
				throw new BTException("$Page Linee urbane not found.");

			PageInst consolePageInstance				= null;
			foreach(PageInst pg in prj.Pages)
			{
				if(pg.GUIObj.Cid == consolePage.Cid)
				{
					consolePageInstance					= pg;
					break;
				}
			}

			if(consolePageInstance == null)
				throw new BTException("$Instance of Page linee urbane not found.");

			// Same rule for linea items, with a step of 2: with MaxItemsAllowed 4, two lineas
			// allow the expansion to be removed and three do not.
			int numItem									= 0;
            List<ItemInst> items = consolePageInstance.GetItemsList();
            
            foreach(ItemInst item in items)
			{
				if(item.GUIObj.Cid == GetNumeric(TPABXCid.LineaCmd))
					numItem++;
			}

			if(numItem <= consolePage.MaxItemsAllowed - 2)
				return true;

			errMsg										= GenericUtility.GetString("physicPar.ixnonix.msg.noCancEspLu");
			return false;
		}

        /// <summary>
        /// Restituisce il page item della page passata in input
        /// </summary>
        /// <param name="p"></param>
        /// <param name="itemCid"></param>
        /// <returns></returns>
		private PageItem GetAdmissiblePageItem(Page p, int itemCid)
		{
			// Returns the first admissible item whose PItem.Cid matches, or null when the page
			// does not admit that cid; callers in this class turn null into a BTException.
			PageItem pg	= null;

			foreach(PageItem item in p.AdmissibleItems)
			{
				if(item.PItem.Cid == itemCid)
				{
					pg		= item;
					break;
				}
			}

			return pg;
		}

		/// <summary>
        /// Restituisce un numero interno conoscendo la descrizione di un cid econfigurazione
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		private int GetNumeric(TPABXCid e)
		{
			// Every enum member has a case that yields its own numeric value, so the result equals
			// (int)e; 0 is returned only for a value outside the enum.
			int numCid = 0;

			switch(e)
			{
				case TPABXCid.MainPage:
					numCid			= (int)TPABXCid.MainPage;
					break;
                case TPABXCid.DerivatiPage1:
                    numCid          = (int)TPABXCid.DerivatiPage1;
                    break;
				case TPABXCid.LineePage1:
					numCid			= (int)TPABXCid.LineePage1;
					break;
				case TPABXCid.PABXPage:
					numCid			= (int)TPABXCid.PABXPage;
					break;
                case TPABXCid.DerivatiPage2:
                    numCid          = (int)TPABXCid.DerivatiPage2;
                    break;
                case TPABXCid.DerivatiPage3:
                    numCid          = (int)TPABXCid.DerivatiPage3;
                    break;
                case TPABXCid.LineePage2:
                    numCid          = (int)TPABXCid.LineePage2;
                    break;
				case TPABXCid.PABXCmd:
					numCid			= (int)TPABXCid.PABXCmd;
					break;
				case TPABXCid.VCTCmd:
					numCid			= (int)TPABXCid.VCTCmd;
					break;
				case TPABXCid.LineeCmd:
					numCid			= (int)TPABXCid.LineeCmd;
					break;
				case TPABXCid.DerivatiCmd:
					numCid			= (int)TPABXCid.DerivatiCmd;
					break;
				case TPABXCid.BTDerCmd:
					numCid			= (int)TPABXCid.BTDerCmd;
					break;
				case TPABXCid.NoBTDerCmd:
					numCid			= (int)TPABXCid.NoBTDerCmd;
					break;
				case TPABXCid.LineaCmd:
					numCid			= (int)TPABXCid.LineaCmd;
					break;
				case TPABXCid.SogenteSonCmd:
					numCid			= (int)TPABXCid.SogenteSonCmd;
					break;
				case TPABXCid.SetupCmd:
					numCid			= (int)TPABXCid.SetupCmd;
					break;
				case TPABXCid.ScenariCmd:
					numCid			= (int)TPABXCid.ScenariCmd;
					break;
				case TPABXCid.BlocksCmd:
					numCid			= (int)TPABXCid.BlocksCmd;
					break;
				case TPABXCid.CommandsCmd:
					numCid			= (int)TPABXCid.CommandsCmd;
					break;
				case TPABXCid.NationsCmd:
					numCid			= (int)TPABXCid.NationsCmd;
					break;
				case TPABXCid.AddressBookCmd:
					numCid			= (int)TPABXCid.AddressBookCmd;
					break;
			}

			return numCid;
		}

        /// <summary>
        /// Renumbers the ID property of every derivato item from 1 upward, in the order of
        /// prj.Pages and then of each page's item list, so the IDs stay contiguous after adds,
        /// removes and moves. Example: three derivati get 1, 2 and 3. An item whose ID lookup
        /// throws is skipped without taking a number, because counter is incremented only after the
        /// lookup succeeds.
        /// </summary>
        private void GenerateDerivatiID(Project prj, GUI gui)
        {
            int counter = 0;
            Property prp;

            //cerco tutti i ripiani e tutti gli item inseriti all'interno
            foreach (PageInst pg in prj.Pages)
            {
                foreach (ItemInst item in pg.GetItemsList())
                {
                    if (item.GUIObj.Cid == GetNumeric(TPABXCid.BTDerCmd) || item.GUIObj.Cid == GetNumeric(TPABXCid.NoBTDerCmd))
                    {
                        
                            // Exceptions from reading or writing the property are swallowed, and
                            // the loop continues with the next item.
                            try
                            {
                                //prelevo la propertyInstance della property ID del derivato
                                prp = item.Properties["ID"];
                                counter++;

                                //setto il nuovo ID col contatore
                                prp.PValue1 = counter.ToString();
                            }
                            catch (Exception)
                            {
                            }
                        
                    }
                }
            }
        }

        /// <summary>
        /// Same contiguous renumbering as GenerateDerivatiID, applied only to LineaCmd items.
        /// </summary>
        private void GenerateLinUrbID(Project prj, GUI gui)
        {
            int counter = 0;
            Property prp;

            //cerco tutti i ripiani e tutti gli item inseriti all'interno
            foreach (PageInst pg in prj.Pages)
            {
                foreach (ItemInst item in pg.GetItemsList())
                {
                    if (item.GUIObj.Cid == GetNumeric(TPABXCid.LineaCmd))
                    {
                        try
                        {
                            //prelevo la propertyInstance della property ID della linea
                            prp = item.Properties["ID"];
                            counter++;

                            //setto il nuovo ID col contatore
                            prp.PValue1 = counter.ToString();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same contiguous renumbering, applied only to sound source items (SogenteSonCmd).
        /// </summary>
        private void GenerateSorgSonID(Project prj, GUI gui)
        {
            int counter = 0;
            Property prp;

            //cerco tutti i ripiani e tutti gli item inseriti all'interno
            foreach (PageInst pg in prj.Pages)
            {
                foreach (ItemInst item in pg.GetItemsList())
                {
                    if (item.GUIObj.Cid == GetNumeric(TPABXCid.SogenteSonCmd))
                    {
                        try
                        {
                            //prelevo la propertyInstance della property ID della sorgente sonora
                            prp = item.Properties["ID"];
                            counter++;

                            //setto il nuovo ID col contatore
                            prp.PValue1 = counter.ToString();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the VCTCmd item on prj.Pages[0] against PrjMaxDer and, when updValues is true,
        /// resets its handset values. It returns the localized invalidVideoHandsetValues message
        /// when the test fires and a VCT item exists; otherwise it returns an empty string. If the
        /// page holds several VCT items, the values of the last one read are used.
        /// </summary>
        private string GenerateVideoCITOdefValues(Project prj, GUI gui, bool updValues)
        {
            
            List<ItemInst> curreItemsInPage1 = prj.Pages[0].GetItemsList();
            ItemInst ipby = null;
            string cito1one = null;
            string cito1total = null;
            string cito1twotwo = null;
            string cito2one = null;
            string cito2total = null;
            string cito2twotwo = null;
            string errMsg = string.Empty;

            foreach (ItemInst item in curreItemsInPage1)
            {
                if (item.Cid == GetNumeric(TPABXCid.VCTCmd))
                {
                    cito1one = item.GetPropertyValue("videoCITO11");
                    cito1total = item.GetPropertyValue("videoCITO12");
                    cito1twotwo = item.GetPropertyValue("videoCITO13");
                    cito2one = item.GetPropertyValue("videoCITO21");
                    cito2total = item.GetPropertyValue("videoCITO22");
                    cito2twotwo = item.GetPropertyValue("videoCITO23");
                    ipby = item;
                }
            }

            // Because && binds tighter than ||, the test fires when videoCITO11 or videoCITO21 is
            // at most PrjMaxDer, with an empty value counted as 0 so that it always fires. It also
            // fires when any of the other four is non-empty and at most PrjMaxDer. Example with
            // PrjMaxDer 8: videoCITO11 9, videoCITO21 10 and the rest empty does not fire;
            // videoCITO12 set to 5 fires.
            if (System.Convert.ToInt32(String.IsNullOrEmpty(cito1one) ? "0" : cito1one) <= prj.PrjMaxDer || System.Convert.ToInt32(String.IsNullOrEmpty(cito2one) ? "0" : cito2one) <= prj.PrjMaxDer || System.Convert.ToInt32(String.IsNullOrEmpty(cito1total) ? "0" : cito1total) <= prj.PrjMaxDer && String.IsNullOrEmpty(cito1total) == false || System.Convert.ToInt32(String.IsNullOrEmpty(cito1twotwo) ? "0" : cito1twotwo) <= prj.PrjMaxDer && String.IsNullOrEmpty(cito1twotwo) == false || System.Convert.ToInt32(String.IsNullOrEmpty(cito2total) ? "0" : cito2total) <= prj.PrjMaxDer && String.IsNullOrEmpty(cito2total) == false || System.Convert.ToInt32(String.IsNullOrEmpty(cito2twotwo) ? "0" : cito2twotwo) <= prj.PrjMaxDer && String.IsNullOrEmpty(cito2twotwo) == false)
            {

                // With no VCT item every value is null, so the test fires but nothing is set and
                // the message stays empty.
                if (ipby != null)
                {
                    errMsg = GenericUtility.GetString("err.onPropChg.invalidVideoHandsetValues", prj.PrjMaxDer);
                    
                    if (updValues)
                    {
                        // The reset places the two primary handsets just above the derivato range,
                        // at PrjMaxDer + 1 and PrjMaxDer + 2, and clears the other four. Example:
                        // PrjMaxDer 24 gives 25 and 26.
                        ipby.Properties.SetValue("videoCITO11", (prj.PrjMaxDer + 1).ToString());
                        ipby.Properties.SetValue("videoCITO21", (prj.PrjMaxDer + 2).ToString());
                        ipby.Properties.SetValue("videoCITO12", String.Empty);
                        ipby.Properties.SetValue("videoCITO13", String.Empty);
                        ipby.Properties.SetValue("videoCITO22", String.Empty);
                        ipby.Properties.SetValue("videoCITO23", String.Empty);                        
                    }

                }
            }

            return errMsg;

        }

        /// <summary>
        /// Sets each derivato's l_der from its grid position. The value is the square number from
        /// GenericUtility.GetSquareFromCoord on the page's grid, plus 8 times the page's
        /// DerivatiPage offset, plus 1. Example: square 3 on the page with cid 5 gives 3 + 8 + 1 =
        /// 12. Exceptions are swallowed item by item.
        /// </summary>
        private void GenerateDerivatiLDer(Project prj, GUI gui)
        {
            

            //cerco tutti i ripiani e tutti gli item inseriti all'interno
            foreach (PageInst pg in prj.Pages)
            {
                foreach (ItemInst item in pg.GetItemsList())
                {
                    if (item.GUIObj.Cid == GetNumeric(TPABXCid.BTDerCmd) || item.GUIObj.Cid == GetNumeric(TPABXCid.NoBTDerCmd))
                    {
                        try
                        {
                            //prelevo la propertyInstance della property l_der del derivato
                            Property prp = item.Properties["l_der"];

                            //calcola la posizione del derivato a partire dalla casella occupata nella pagina
                            int squareNumInPage =                            
                                GenericUtility.GetSquareFromCoord(
                                    item.Row,
                                    item.Col,
                                    (pg.ProjectGridItems));

                            prp.PValue1 = (squareNumInPage + (DerivatiPage(pg.Cid) * 8) + 1).ToString();
                           
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps the derivato page cids 2, 5 and 6 (DerivatiPage1 to DerivatiPage3) to the offsets
        /// 0, 1 and 2 used by GenerateDerivatiLDer; any other cid gives -1.
        /// </summary>
        private short DerivatiPage(int PageCid)
        {
            switch (PageCid)
            {
                case 2:
                   return 0;
                case 5:
                    return 1;
                case 6:
                    return 2;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Runs prj.CheckPageValidity in navigation mode on every page and collects a message for
        /// each page that throws, so one failing page does not hide the others. A BTException gets
        /// its mapped text through ErrorCodesManager; any other exception is reported as
        /// internalError with its message and stack trace. One error box is shown per failing page,
        /// and the result is false if any page failed.
        /// </summary>
        private bool TestProjectValidity(Project prj, GUI gui)
        {
            
            List<string> errorPageList = new List<string>();
            foreach(PageInst pageInst in prj.Pages)
            {
                try
                {
                    prj.CheckPageValidity(pageInst, Project.PageAction.Navigation);
                }
                catch(Exception exc)
                {
                    string pageErr = string.Empty;
                    if (exc is BTException)
                        pageErr = GenericUtility.GetString("ixnonix.gen.page") + " '" + pageInst.Descr + "' --> " + ErrorCodesManager.GetErrorMessage(exc as BTException, GenericUtility.RM);
                    else
                        pageErr = GenericUtility.GetString("ixnonix.gen.page") + " '" + pageInst.Descr + "' --> " + GenericUtility.GetString("internalError", exc.Message, exc.StackTrace);

                    errorPageList.Add(pageErr);
                }
            }

            if (errorPageList.Count > 0)
            {
                foreach (string pageErr in errorPageList)
                    MessageBox.Show(pageErr, GenericUtility.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Switches the working folder to a new nation in three steps, and a failure in any of them
        /// ends the method. First it deletes the previous nation's files and the audio subfolder.
        /// Then it copies the new nation's files and audio. Last, it applies the nation defaults to
        /// the project. The closing warning about reset parameters is shown only when all three
        /// succeed.
        /// </summary>
        private void ManageNationChange(Project prj, GUI gui, string previousValue, string currentValue)
        {
            string workingFolder = string.Empty;
            //prelevo la cartella di lavoro
            try
            {
                workingFolder = Path.GetDirectoryName(IXNONIXHelper.confXmlPath);

                //cancello tutti i file della nazionalità precedente presenti nella cartella
                string[] allPreviousFiles = Directory.GetFiles(workingFolder, previousValue + "_*");
                foreach (string prevFile in allPreviousFiles)
                    File.Delete(prevFile);

                //cancello la cartella dei file audio presente nella cartella di lavoro
                if (Directory.Exists(Path.Combine(workingFolder, AudioFilesSubFolder)))
                    Directory.Delete(Path.Combine(workingFolder, AudioFilesSubFolder), true);

                //metodo per copiare i file di default sulla cartella di lavoro
                CopyDefaultNationFiles(workingFolder, currentValue);
            }
            catch
            {
                // Any exception from the file steps, including unzipping and ConvertToWav, is
                // reported with the generic unableToCopyNationFiles message, and the defaults are
                // not applied.
                MessageBox.Show(GenericUtility.GetString("err.onPropChg.unableToCopyNationFiles"), GenericUtility.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {            
                // metodo per aggiornare i default a seconda delle scelte di nazione
                SetNationDefaults(prj, workingFolder, currentValue);
            }
            catch (BTException exc)
            {
                // A BTException from SetNationDefaults already carries a localized text (missing
                // nation file or defaults file), so its Message is shown as is; other failures get
                // the generic unableToUpdateDefaults message.
                MessageBox.Show(exc.Message, GenericUtility.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch
            {
                MessageBox.Show(GenericUtility.GetString("err.onPropChg.unableToUpdateDefaults"), GenericUtility.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // se il precedente settaggio e lo stato successivo differiscono, allora scarico i parametri della vecchia
            // nazione per mettere quelli della nuova. Questo comporta la cancellazione di tutto il contenuto fatto
            // dall'utente fino a quel momento
            MessageBox.Show(GenericUtility.GetString("info.onPropChg.ChgDefParam"), GenericUtility.GetString("warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Copies every file of the matching nation folder into the working folder, overwriting
        /// existing ones, then unzips the language audio archive into the audio subfolder and
        /// converts it to WAV. When no nation folder matches, nothing is copied and the audio
        /// subfolder, which the caller has already deleted, is not recreated.
        /// </summary>
        private void CopyDefaultNationFiles(string workingFolder, string newNationValue)
        {
            //metodo preleva la cartella che corrisponde alla nazionalità scelta
            string currentNationDir = GetCurrentNationDir(newNationValue);
            if (!currentNationDir.Trim().Equals(string.Empty))
            {
                string[] nationFiles = Directory.GetFiles(currentNationDir);

                //qui copia il contenuto della cartella di riferimento nella cartella di lavoro
                string[] fileParts;
                string fileName;
                foreach (string file in nationFiles)
                {
                    // The file name is the last segment after splitting on both separators, so
                    // paths in either slash style work.
                    fileParts = file.Split('\\', '/');
                    fileName = fileParts[fileParts.Length - 1];

                    File.Copy(file, Path.Combine(workingFolder, fileName), true);
                }

                // The language archive is found from the nation XML inside the nation folder and
                // from the languages folder that sits beside the nation folder, inside the same
                // group folder.
                fileName = GetCurrentLanguageZip(
                    Path.Combine(currentNationDir, newNationValue + "_nation.xml"),
                    Path.Combine(Path.GetDirectoryName(currentNationDir), "languages"));

                // The archive is opened with IXNONIXHelper.defaultPwd and unpacked into the audio
                // subfolder, which ConvertToWav then processes in place.
                BTUtil.UnzipAll(fileName,IXNONIXHelper.defaultPwd, Path.Combine(workingFolder, AudioFilesSubFolder));
                
                ConvertToWav(Path.Combine(workingFolder, AudioFilesSubFolder));
            }
        }

        /// <summary>
        /// Searches two levels below IXNONIXHelper.nationFoldersPath, group folders and then nation
        /// folders, and returns the first nation folder whose name starts with the nation value
        /// followed by an underscore. An empty string means no match. Example: for the value X, a
        /// folder named X_name matches and one named XY_name does not.
        /// </summary>
        private string GetCurrentNationDir(string newNationValue)
        {
            foreach (string groupFolder in Directory.GetDirectories(IXNONIXHelper.nationFoldersPath))
            {
                foreach (string nationFolder in Directory.GetDirectories(groupFolder))
                {
                    string[] folderParts = nationFolder.Split('\\', '/');
                    string finalName = folderParts[folderParts.Length - 1];

                    if (finalName.StartsWith(newNationValue + "_"))
                        return nationFolder;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the first .zip in languageFolder whose name without extension starts with the
        /// nation's language code followed by an underscore. It returns an empty string when the
        /// nation file gives no language or no archive matches. The extension comparison is
        /// case-sensitive, so .ZIP does not match.
        /// </summary>
        private string GetCurrentLanguageZip(string nationFile, string languageFolder)
        {
            string langVal = GetNationLanguage(nationFile);
            if (!langVal.Equals(string.Empty))
            {
                foreach (string langFile in Directory.GetFiles(languageFolder))
                {
                    if (Path.GetFileNameWithoutExtension(langFile).StartsWith(langVal + "_") &&
                        Path.GetExtension(langFile).Equals(".zip"))
                        return langFile;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Applies the selected nation to the project from files already copied into workingDir.
        /// The nation XML supplies the language of the first PABXCmd item on prj.Pages[0]. The
        /// defaults XML supplies mod_accesso for the first LineeCmd item and, for each scenario, a
        /// dosa_serratura value written through the controller. A missing nation file or defaults
        /// file throws BTException with a localized message, which ManageNationChange shows to the
        /// user.
        /// </summary>
        private void SetNationDefaults(Project prj, string workingDir, string currentValue)
        {
            //visto che è stato messo il valore universal per la nazione, imposto come valori di default
            //i valori del file che rappresenta la nazionalità selezionata
            string xmlFile;

            // Open the file and read it back.
            XmlReader folderStructureXmlReader = null;
            XmlDocument folderStructureDoc = null;

            //caricando il file della nazione
            xmlFile = Path.Combine(workingDir, currentValue + "_nation.xml");
            if (!File.Exists(xmlFile))
                throw new BTException(GenericUtility.GetString("err.onPropChg.unableToFindNationFile"));

            //Setto la lingua di default
            string language = GetNationLanguage(xmlFile);
            if (!language.Equals(string.Empty))
            {
                // GetItemsList is called with the PABXCmd cid and element 0 is used, so a PABXCmd
                // item is expected on prj.Pages[0].
                prj.Pages[0].GetItemsList(false, GetNumeric(TPABXCid.PABXCmd))[0].Properties.SetValue("language", language);
            }

            xmlFile = workingDir + @"\" + currentValue + "_default.xml";
            if (!File.Exists(xmlFile))
                throw new BTException(GenericUtility.GetString("err.onPropChg.unableToFindNationDefaultsFile"));

            // With XmlResolver set to null the reader does not resolve external resources
            // referenced by the XML; the using block disposes the reader even if Load throws.
            using (folderStructureXmlReader = new XmlTextReader(xmlFile) { XmlResolver = null })
            {
                folderStructureDoc = new XmlDocument();
                folderStructureDoc.PreserveWhitespace = false;
                folderStructureDoc.Load(folderStructureXmlReader);

                folderStructureXmlReader.Close();
            }

            XmlNode root = folderStructureDoc.DocumentElement;

            // The defaults file may omit linee_urbane/mod_accesso; in that case the linee command
            // keeps its current value.
            XmlNode linedefs = root.SelectSingleNode("linee_urbane/mod_accesso");
            if (linedefs != null)
            {
                prj.Pages[0].GetItemsList(false, GetNumeric(TPABXCid.LineeCmd))[0].Properties.SetValue("mod_accesso", linedefs.InnerText);
            }

            // The defaults file is loaded again into a fresh document, and root is reassigned to
            // it before the scenarios are read.
            using (folderStructureXmlReader = new XmlTextReader(xmlFile) { XmlResolver = null })
            {
                folderStructureDoc = new XmlDocument();
                folderStructureDoc.PreserveWhitespace = false;
                folderStructureDoc.Load(folderStructureXmlReader);

                folderStructureXmlReader.Close();
            }

            root = folderStructureDoc.DocumentElement;

            // For each scenario, the target XPath selects the scenario whose tipo equals this
            // node's tipo text, and only linee_urb/dosa_serratura is copied. A scenario that lacks
            // either child node makes SelectSingleNode return null, and reading InnerText then
            // throws NullReferenceException.
            XmlNodeList scenari = root.SelectNodes("scenari/scenario");
            foreach (XmlNode scenario in scenari)
            {
                IXNONIXHelper.controller.SetConfValue("pabx_parameters/scenari/scenario[tipo=" + scenario.SelectSingleNode("tipo").InnerText + "]",
                    "linee_urb/dosa_serratura",
                    scenario.SelectSingleNode("linee_urb/dosa_serratura").InnerText);
            }

        }

        /// <summary>
        /// Reads General/Language from a nation XML. It returns an empty string when the file does
        /// not exist or has no such node, and callers treat that as no language.
        /// </summary>
        private string GetNationLanguage(string nationFile)
        {
            if (File.Exists(nationFile))
            {
                // setta la lingua di default sulla base della nazione selezionata
                XmlReader folderStructureXmlReader = null;
                XmlDocument folderStructureDoc = null;

                using (folderStructureXmlReader = new XmlTextReader(nationFile) { XmlResolver = null })
                {
                    folderStructureDoc = new XmlDocument();
                    folderStructureDoc.PreserveWhitespace = false;
                    folderStructureDoc.Load(folderStructureXmlReader);

                    folderStructureXmlReader.Close();
                }

                XmlNode root = folderStructureDoc.DocumentElement;
                XmlNode languageXmlNode = root.SelectSingleNode("General/Language");

                if (languageXmlNode != null)
                {
                    return languageXmlNode.InnerText;
                }
            }

            return string.Empty;
        }
        
        /// <summary>
        /// Converts the A-law audio in the folder to WAV in place. The .alaw files are first
        /// renamed to .al, the converter processes the folder, and the .al sources are deleted only
        /// after it reports 0. A non-zero result throws BTException with code 9016 and leaves the
        /// .al files in place.
        /// </summary>
        private void ConvertToWav(string WorkingFolder)
        {
            foreach (string alawFile in Directory.GetFiles(WorkingFolder, "*.alaw"))
                File.Move(alawFile, alawFile.Replace(".alaw", ".al"));
           
            int retVal;
            Converter converter = new Converter();
            retVal = converter.FromAlawToWavFolder(WorkingFolder, WorkingFolder);

            if (retVal != 0)
                throw new BTException(9016, string.Empty);

            foreach (string alFile in Directory.GetFiles(WorkingFolder, "*.al"))
                BTUtil.SafeDeleteFile(alFile);
        }

        /// <summary>
        /// Applies the same call-block rule as the GUIObjectInst RunEvent overload, but during a
        /// live property change. When ab_loc_call is "1", each block is forced to "0" and locked,
        /// and a change notification is raised by hand for each block that was "1". Otherwise the
        /// three are unlocked and keep their values.
        /// </summary>
        private void CheckBlocks(Project prj, GUI gui, string confTag, Property sourceProperty)
        {
            GUIObjectInst sourcePropInstance = sourceProperty.ItemInst;

            if (sourcePropInstance.Properties["ab_loc_call"].PValue1.Equals("1"))
            {
                // oldval is reused for each of the three properties. It is captured before each
                // SetValue so that the notification carries the real old and new values.
                string oldval;
                
                oldval = sourcePropInstance.Properties["blocco_chiamate_intern"].PValue1;
                sourcePropInstance.Properties.SetValue("blocco_chiamate_intern", "0");
                sourcePropInstance.Properties["blocco_chiamate_intern"].GUIAttribute.ReadOnly = true;
                if (oldval.Equals("1"))
                {
                    //Mi forzo a irosonare l'evento di cambio proprietà creato dal ReadOnly per
                    //le seguenti ragioni:
                    //1) il NotifyChange è stato soppresso nel momento in cui la proprietà è divenuta 
                    //ReadOnly
                    //2) per lasciare all'utente il controllo sull'attributo associato (in caso ci sia)
                    //3) la proprietà è ReadOnly e non potrà più essere cambiato il suo stato
                    sourceProperty.NotifyPropertyChangeByPrp(sourcePropInstance.Properties["blocco_chiamate_intern"], oldval, "0");
                }
                
                oldval = sourcePropInstance.Properties["blocco_chiamate_progr"].PValue1;
                sourcePropInstance.Properties.SetValue("blocco_chiamate_progr", "0");
                sourcePropInstance.Properties["blocco_chiamate_progr"].GUIAttribute.ReadOnly = true;
                if (oldval.Equals("1"))
                {
                    //Mi forzo a irosonare l'evento di cambio proprietà creato dal ReadOnly per
                    //le seguenti ragioni:
                    //1) il NotifyChange è stato soppresso nel momento in cui la proprietà è divenuta 
                    //ReadOnly
                    //2) per lasciare all'utente il controllo sull'attributo associato (in caso ci sia)
                    //3) la proprietà è ReadOnly e non potrà più essere cambiato il suo stato
                    sourceProperty.NotifyPropertyChangeByPrp(sourcePropInstance.Properties["blocco_chiamate_progr"], oldval, "0");
                }

                oldval = sourcePropInstance.Properties["blocco_ch_cell"].PValue1;
                sourcePropInstance.Properties.SetValue("blocco_ch_cell", "0");
                sourcePropInstance.Properties["blocco_ch_cell"].GUIAttribute.ReadOnly = true;
                if (oldval.Equals("1"))
                {
                    //Mi forzo a irosonare l'evento di cambio proprietà creato dal ReadOnly per
                    //le seguenti ragioni:
                    //1) il NotifyChange è stato soppresso nel momento in cui la proprietà è divenuta 
                    //ReadOnly
                    //2) per lasciare all'utente il controllo sull'attributo associato (in caso ci sia)
                    //3) la proprietà è ReadOnly e non potrà più essere cambiato il suo stato
                    sourceProperty.NotifyPropertyChangeByPrp(sourcePropInstance.Properties["blocco_ch_cell"], oldval, "0");
                }
            }
            else
            {
                sourcePropInstance.Properties["blocco_chiamate_intern"].GUIAttribute.ReadOnly = false;

                sourcePropInstance.Properties["blocco_chiamate_progr"].GUIAttribute.ReadOnly = false;

                sourcePropInstance.Properties["blocco_ch_cell"].GUIAttribute.ReadOnly = false;
            }
        }

        /// <summary>
        /// Vanno fatte le stesse verifiche che vengono fatte sulle proprietà di kit1 e kit2, e a seconda degli scambi io
        /// dovrò generare nuovi eventi che simulano il settaggio on changed e generando un'eventualità di ricorsione.
        /// </summary>
        /// <param name="prj"></param>
        /// <param name="gui"></param>
        /// <param name="confTag"></param>
        /// <param name="sourceProperty"></param>
        private void CheckDerivatoFunctions(Project prj, GUI gui, string confTag, Property sourceProperty)
        {
            // The four flags are captured before any rewrite. They drive the tag rules below and
            // are then compared with the final values to decide which notifications to raise.
            GUIObjectInst sourcePropInstance = sourceProperty.ItemInst;
            bool operpostSet = false;
            bool fax = false;
            bool modem = false;
            bool segr = false;

            bool newValue;

            operpostSet = (sourcePropInstance.Properties["tipo_derivato.posto_operatore"].PValue1.Equals("1")) ? true : false;
            fax = (sourcePropInstance.Properties["tipo_derivato.fax"].PValue1.Equals("1")) ? true : false;
            modem = (sourcePropInstance.Properties["tipo_derivato.modem"].PValue1.Equals("1")) ? true : false;
            segr = (sourcePropInstance.Properties["tipo_derivato.segreteria"].PValue1.Equals("1")) ? true : false;

            //Se sono presenti altri valori oltre a postoOperatore torno indietro preventivamente
            //se non lo sono risetto le proprietà delle altre funzioni
            if (confTag.Equals("tipo_derivato.posto_operatore"))
            {
                // Turning posto_operatore on clears segreteria, modem and fax; turning it off sets
                // all three to "1". Example: turning posto_operatore on while fax and modem are on
                // leaves only posto_operatore on.
                newValue = (sourcePropInstance.Properties["tipo_derivato.posto_operatore"].PValue1.Equals("1")) ? false : true;
                sourcePropInstance.Properties.SetValue("tipo_derivato.segreteria", newValue == false ? "0" : "1");
                sourcePropInstance.Properties.SetValue("tipo_derivato.modem", newValue == false ? "0" : "1");
                sourcePropInstance.Properties.SetValue("tipo_derivato.fax", newValue == false ? "0" : "1");
            }

            // Segreteria rules. Turning it on while posto_operatore and fax are on clears fax, and
            // if modem is also on, segreteria, modem and fax are all cleared. Turning it off while
            // posto_operatore, fax and modem are all off puts it back to "1", so the derivato
            // keeps at least one function.
            if (confTag.Equals("tipo_derivato.segreteria"))
            {
                if (segr == true)
                {
                    if (operpostSet == true)
                    {
                        if (fax == true)
                        {
                            if (modem == true)
                            {
                                sourcePropInstance.Properties.SetValue("tipo_derivato.segreteria", "0");
                                sourcePropInstance.Properties.SetValue("tipo_derivato.modem", "0");
                                sourcePropInstance.Properties.SetValue("tipo_derivato.fax", "0");
                            }
                        }
                    }

                    if (operpostSet == true)
                    {
                        if (fax == true && modem == false)
                        {
                            sourcePropInstance.Properties.SetValue("tipo_derivato.fax", "0");
                        }
                    }
                }
                else
                {
                    if (operpostSet == false && fax == false && modem == false)
                    {
                        sourcePropInstance.Properties.SetValue("tipo_derivato.segreteria", "1");
                    }
                }
            }

            // Modem rules. Turning it on while posto_operatore, fax and segreteria are all on
            // clears those three. Turning it on while only segreteria is on clears segreteria.
            // Turning it off while the other three are off puts it back to "1".
            if (confTag.Equals("tipo_derivato.modem"))
            {
                if (modem == true)
                {
                    if (operpostSet == true)
                    {
                        if (fax == true)
                        {
                            if (segr == true)
                            {
                                sourcePropInstance.Properties.SetValue("tipo_derivato.segreteria", "0");
                                sourcePropInstance.Properties.SetValue("tipo_derivato.posto_operatore", "0");
                                sourcePropInstance.Properties.SetValue("tipo_derivato.fax", "0");
                            }
                        }
                    }

                    if (segr == true && fax == false && operpostSet == false)
                    {
                        sourcePropInstance.Properties.SetValue("tipo_derivato.segreteria", "0");
                    }
                }
                else
                {
                    if (operpostSet == false && fax == false && segr == false)
                    {
                        sourcePropInstance.Properties.SetValue("tipo_derivato.modem", "1");
                    }
                }
            }

            // Fax rules. Turning it on while the other three are all on clears them. Turning it
            // off is undone when posto_operatore is off and either modem and segreteria are both
            // on or all three are off.
            if (confTag.Equals("tipo_derivato.fax"))
            {
                if (fax == true)
                {
                    if (operpostSet == true)
                    {
                        if (modem == true)
                        {
                            if (segr == true)
                            {
                                sourcePropInstance.Properties.SetValue("tipo_derivato.segreteria", "0");
                                sourcePropInstance.Properties.SetValue("tipo_derivato.posto_operatore", "0");
                                sourcePropInstance.Properties.SetValue("tipo_derivato.modem", "0");
                            }
                        }
                    }
                }
                else
                {
                    if (operpostSet == false)
                    {
                        if (modem == true)
                        {
                            if (segr == true)
                            {
                                sourcePropInstance.Properties.SetValue("tipo_derivato.fax", "1");
                            }
                        }
                    }

                    if (operpostSet == false && modem == false && segr == false)
                    {
                        sourcePropInstance.Properties.SetValue("tipo_derivato.fax", "1");
                    }
                }
            }
            
            //Le istruzioni che seguono vanno fatte in questa maniera per simulare il comportamento dell'utente che
            //va a variare manulmente così come il pregresso delle variazioni per il kit.
            //Questa verifica va fatte per evitare di generare process loops nella modifica del valore di una proprietà
            //i cui valori dipendono da un cambio di uno pregresso dello stesso property
            bool newOperpostSet = (sourcePropInstance.Properties["tipo_derivato.posto_operatore"].PValue1.Equals("1")) ? true : false;
            bool newFax = (sourcePropInstance.Properties["tipo_derivato.fax"].PValue1.Equals("1")) ? true : false;
            bool newModem = (sourcePropInstance.Properties["tipo_derivato.modem"].PValue1.Equals("1")) ? true : false;
            bool newSegr = (sourcePropInstance.Properties["tipo_derivato.segreteria"].PValue1.Equals("1")) ? true : false;

            // A notification is raised for each flag whose final value differs from the captured
            // one, except the flag named by confTag, since that change is the one already being
            // processed. Example: turning posto_operatore on while fax was "1" raises one
            // notification for fax, from 1 to 0.
            if ((newOperpostSet == true && operpostSet == false) || (newOperpostSet == false && operpostSet == true))
            {
                if (!confTag.Equals("tipo_derivato.posto_operatore"))
                    sourceProperty.NotifyPropertyChangeByPrp(sourcePropInstance.Properties["tipo_derivato.posto_operatore"], operpostSet == true ? "1" : "0", newOperpostSet == true ? "1" : "0");
            }

            if ((newFax == true && fax == false) || (newFax == false && fax == true))
            {
                if (!confTag.Equals("tipo_derivato.fax"))
                    sourceProperty.NotifyPropertyChangeByPrp(sourcePropInstance.Properties["tipo_derivato.fax"], fax == true ? "1" : "0", newFax == true ? "1" : "0");
            }

            if ((newModem == true && modem == false) || (newModem == false && modem == true))
            {
                if (!confTag.Equals("tipo_derivato.modem"))
                    sourceProperty.NotifyPropertyChangeByPrp(sourcePropInstance.Properties["tipo_derivato.modem"], modem == true ? "1" : "0", newModem == true ? "1" : "0");
            }

            if ((newSegr == true && segr == false) || (newSegr == false && segr == true))
            {
                if (!confTag.Equals("tipo_derivato.segreteria"))
                    sourceProperty.NotifyPropertyChangeByPrp(sourcePropInstance.Properties["tipo_derivato.segreteria"], segr == true ? "1" : "0", newSegr == true ? "1" : "0");
            }
        }

        #region Derivati - Controlli multipli derivati master e gruppo

         /// <summary>
         /// Records the SessionId of every item on prj.Pages[1] to prj.Pages[3] before a derivato
         /// is inserted, replacing the previous list, so SetDefaultExtensionGroup can afterwards
         /// spot the one new id. Projects with fewer than 7 pages return early and leave the list
         /// as it was.
         /// </summary>
         private void SetBusySessionIDs(Project prj)
        {
            if (prj.Pages.Count < 7)
                return;

            _sessionIDs.Clear();
            for (int index = 1; index < 4; index++)
            {
                List<ItemInst> items = prj.Pages[index].GetItemsList();
                foreach (ItemInst item in items)
                {
                    _sessionIDs.Add(item.SessionId);
                }
            }
        }

        /// <summary>
        /// Makes the first derivato the master. When prj.Pages[1] to prj.Pages[3] together hold at
        /// most one item, the first item found gets tipo_derivato.master "1" and the method
        /// returns. With two or more items nothing changes, and with none the loops find nothing.
        /// </summary>
        private void SetDefaultTestPostoOperatore(Project prj)
        {
            //Se ci sono già derivati inseriti non faccio niente
            if (prj.Pages[1].GetItemsList().Count + prj.Pages[2].GetItemsList().Count + prj.Pages[3].GetItemsList().Count > 1)
                return;

            for (int index = 1; index < 4; index++)
            {
                List<ItemInst> items = prj.Pages[index].GetItemsList();
                foreach (ItemInst item in items)
                {
                    item.Properties["tipo_derivato.master"].PValue1 = "1";
                    return;
                }
            }
        }

        /// <summary>
        /// Moves the newly inserted derivato into a group that has room when some group holds more
        /// than 6 derivati. The new item is the one whose SessionId is not in _sessionIDs, and the
        /// group counts include it. Example: counts of 7, 6, 3 and 0 for groups 1 to 4 put group 1
        /// over 6; the first group under 6 is group 3, so the new item's group becomes "3". When
        /// every group holds 6 or fewer, nothing changes.
        /// </summary>
        private void SetDefaultExtensionGroup(Project prj)
        {
            const int maxGroupNumber = 4;

            int j;
            int sessionCurrent = 0;
            int[] gruppo = new int[maxGroupNumber];
            int groupCounter;
            //Conto quanti derivati ci sono in ogni gruppo, tranne la sessioneId attualmente inserita
            for (j = 1; j < 4; j++)
            {
                List<ItemInst> items = prj.Pages[j].GetItemsList();
                foreach (ItemInst item in items)
                {
                    // If several items are missing from _sessionIDs, the last one found is taken
                    // as the new item.
                    if (!_sessionIDs.Contains(item.SessionId))
                        sessionCurrent = item.SessionId;

                    // Group values that do not parse as integers are not counted.
                    if (int.TryParse(item.Properties["group"].PValue1, out groupCounter))
                        gruppo[groupCounter - 1]++;
                }
            }

            if (gruppo[0] <= 6 &&
                gruppo[1] <= 6 &&
                gruppo[2] <= 6 &&
                gruppo[3] <= 6)
                return;

            //teoricamente dovrebbe essere sempre sicuro che esista almeno un gruppo con meno di 6 derivati
            for (j = 0; j < gruppo.Length; j++)
            {
                if (gruppo[j] < 6)
                    break;
            }

            // j is the zero-based index of the first group under 6, so the group name is j + 1.
            string newGroup = (j + 1).ToString();

            //Trovo l'instance di quell'item e assegno il primo gruppo disponibile
            for (j = 1; j < 4; j++)
            {
                List<ItemInst> items = prj.Pages[j].GetItemsList();
                foreach (ItemInst item in items)
                {
                    if (sessionCurrent == item.SessionId)
                    {
                        item.Properties["group"].PValue1 = newGroup;
                        break;
                    }
                }
            }
        }

        private void CheckExtensionGroup(Project prj, GUI gui, string confTag, Property sourceProperty)
        {
            

            
        }
        #endregion
        
        #endregion

        #region Membri privati
        /// <summary>
        /// Session ids present before the latest derivato insertion. SetBusySessionIDs writes this
        /// list and SetDefaultExtensionGroup reads it. It lives on the handler instance, so both
        /// calls have to reach the same instance.
        /// </summary>
        List<int> _sessionIDs = new List<int>();
        #endregion
    }
}
