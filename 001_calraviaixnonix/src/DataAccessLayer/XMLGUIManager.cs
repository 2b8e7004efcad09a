/*
 * Builds an in-memory GUI model from two XML files. The first file holds pages, commands and links
 * as top-level item elements of type 1, 2 and 3. The second is a navigation file that names the
 * root page and, for each page, the items it may contain and their limits. LoadGUI must read the
 * definition file first, because the navigation pass resolves every cid through gui.GetPage and
 * gui.GetItem against what has already been added. Each item gets a grid of rows and columns whose
 * cells are box objects chosen by a numeric style and coloured from the current skin, with per-cid
 * overrides. It also gets a list of attribute objects built from its properties element by the
 * shared GetAttributes method.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Xml;
using System.IO;

using calravia.ixnonix.Entity2;
using calravia.ixnonix.DataStructure;
using calravia.ixnonix.Entity2.Attributes;
using calravia.ixnonix.skins;
using calravia.ixnonix.Utility;
using CalraVia.Core.Exceptions;

namespace calravia.ixnonix.DataAccessLayer
{
	/// <summary>
	/// Reached only through the lazily created Instance singleton; it holds no state of its own
	/// besides that instance.
	/// </summary>
	class XMLGUIManager : GUIDataManager
	{
		/// <summary>
		/// Each XPath picks top-level item elements under gui by their type attribute: 1 selects
		/// pages, 2 commands and 3 links.
		/// </summary>
		private const string PAGE_LIST_NODE_XPATH = "/gui/item[@type='1']";
		private const string COMMAND_LIST_NODE_XPATH = "/gui/item[@type='2']";
		private const string LINK_LIST_NODE_XPATH = "/gui/item[@type='3']";

		/// <summary>
		/// The navigation file has a single root element plus any number of page elements directly
		/// under navigation.
		/// </summary>
		private const string NAV_ROOT_NODE_XPATH = "/navigation/root";
		private const string NAV_PAGES_NODE_XPATH = "/navigation/page";

		/// <summary>
		/// Created on the first read of Instance and then reused for every later call.
		/// </summary>
		private static XMLGUIManager instance = null;
		private static readonly Object objLock = new Object();
		/// <summary>
		/// The lock is taken on every read, not only the first, so concurrent first reads still
		/// create just one instance.
		/// </summary>
		public static XMLGUIManager Instance
		{
			get
			{
				lock (objLock)
				{
					if (instance == null)
					{
						instance = new XMLGUIManager();
					}
					return instance;
				}
			}
		}

		/// <summary>
		/// Private so that the only way to get an object is through Instance.
		/// </summary>
		private XMLGUIManager() { }

		#region load GUI
		/// <summary>
		/// The object pass must complete before the navigation pass, since LoadGUINavigation looks
		/// pages and items up by cid in tempGUI. A missing definition file raises BTException 9008
		/// and a missing navigation file raises 9009.
		/// </summary>
		public GUI LoadGUI(String guiFileName, String navFileName)
		{
			GUI tempGUI = LoadGUIObjects(guiFileName);
			LoadGUINavigation(tempGUI, navFileName);
			return tempGUI;
		}

		/// <summary>
		/// The whole file is loaded into an XmlDocument, and the reader is closed before any node
		/// is selected. All three item lists are built from that same document.
		/// </summary>
		private GUI LoadGUIObjects(String GUIFileName)
		{
			// Check if XML file exists
			if (File.Exists(GUIFileName) == false)
				throw new BTException(9008);

			GUI tempGUI = new GUI();

			// Whitespace is not preserved, so InnerText reads below see element text without
			// indentation-only nodes between elements.
			XmlReader reader = new XmlTextReader(GUIFileName);
			XmlDocument doc = new XmlDocument();
			doc.PreserveWhitespace = false;
			doc.Load(reader);
			reader.Close();

			XmlNodeList pageListNode = doc.SelectNodes(PAGE_LIST_NODE_XPATH);
			XmlNodeList commandListNode = doc.SelectNodes(COMMAND_LIST_NODE_XPATH);
			XmlNodeList linkListNode = doc.SelectNodes(LINK_LIST_NODE_XPATH);
			// All three lists are fully built, with grids and attributes, before anything is added
			// to the GUI.
			List<Page> pageList = CreatePages(pageListNode);
			List<Command> commandList = CreateCommands(commandListNode);
			List<Link> linkList = CreateLinks(linkListNode);

			// Items are added in page, command, link order. Each one keeps the cid parsed from its
			// own element.
			foreach (Page p in pageList)
			{
				tempGUI.AddObject(p);
			}
			foreach (Command c in commandList)
			{
				tempGUI.AddObject(c);
			}
			foreach (Link l in linkList)
			{
				tempGUI.AddObject(l);
			}

			return tempGUI;
		}

		/// <summary>
		/// Walks each type-1 item element. The cid and id attributes are required: a missing
		/// attribute fails on .Value, and a non-numeric value makes int.Parse throw. The name,
		/// descr, hid and bkgImg children are optional and keep their defaults when absent.
		/// </summary>
		private List<Page> CreatePages(XmlNodeList pageListNode)
		{
			List<Page> tempList = new List<Page>();
			foreach (XmlNode pageNode in pageListNode)
			{
				// -1 marks hid as not given, and the later check relies on that to leave the Page
				// default alone.
				int hid = -1;
				int cid = -1;
				int id = -1;
				string pageName = "";
				string pageDescriptionTXT = "";
				String bkgImgName = "";
				ImageLayout imgLayout = ImageLayout.None;

				cid = int.Parse(pageNode.Attributes["cid"].Value);
				id = int.Parse(pageNode.Attributes["id"].Value);

				XmlNode nameXmlNode = pageNode.SelectSingleNode("name");
				if (nameXmlNode != null)
					pageName = nameXmlNode.InnerText;

				XmlNode descrXmlNode = pageNode.SelectSingleNode("descr");
				if (descrXmlNode != null)
					pageDescriptionTXT = descrXmlNode.InnerText;
				// Replace \\n with \n
				pageDescriptionTXT = GenericUtility.GetString(pageDescriptionTXT);

				// When present, the hid text must be a valid integer.
				XmlNode headXmlNode = pageNode.SelectSingleNode("hid");
				if (headXmlNode != null)
					hid = int.Parse(headXmlNode.InnerText);

				// When a bkgImg element is present, its imgLayout attribute is required. The
				// number is checked against ImageLayout before parsing, so "2" gives Center while
				// an undefined number such as "7" leaves None.
				XmlNode bkgImgNode = pageNode.SelectSingleNode("bkgImg");
				if (bkgImgNode != null)
				{
					bkgImgName = bkgImgNode.InnerText;
					if (Enum.IsDefined(typeof(ImageLayout), Convert.ToInt32(bkgImgNode.Attributes["imgLayout"].Value)))
						imgLayout = (ImageLayout)Enum.Parse(typeof(ImageLayout), bkgImgNode.Attributes["imgLayout"].Value);
				}

				// The page stores only the background image file name; its Image argument is
				// passed as null.
				Page tempPage = new Page(cid, id, pageName, pageDescriptionTXT, (Image)null, bkgImgName, imgLayout);
				// Hid is assigned only when the XML supplied one, so the Page's own default
				// survives otherwise.
				if (hid != -1)
					tempPage.Hid = hid;

				// Either child may be missing. Both helpers return early on null, leaving an empty
				// grid or no attributes.
				XmlNode structure = pageNode.SelectSingleNode("structure");
				XmlNode properties = pageNode.SelectSingleNode("properties");
				AddStructureToPage(tempPage, structure);
				AddPropertiesToPage(tempPage, properties);

				tempList.Add(tempPage);
			}
			return tempList;
		}

		/// <summary>
		/// Fills page.PGrid with one SRow per row element (height from h) and one SCol per col
		/// element (width from w). The optional style attribute on each col picks the PBox placed
		/// in that cell.
		/// </summary>
		private void AddStructureToPage(Page page, XmlNode structure)
		{
			if (structure == null)
				return;

			String sequential;
			if (structure.Attributes["sequential"] != null)
				sequential = structure.Attributes["sequential"].Value;

			XmlNodeList rows = structure.SelectNodes("row");
			// Counts style-1 container cells across every row of the page, not per row.
			int containers = 0;

			foreach (XmlNode currRow in rows)
			{
				// The h attribute is required on every row, and w on every col.
				int h = int.Parse(currRow.Attributes["h"].Value);
				//insert a new row in the page structure
				SRow<PBox> currSRow = new SRow<PBox>(h);

				XmlNodeList cols = currRow.SelectNodes("col");
				foreach (XmlNode item in cols)
				{
					int w = int.Parse(item.Attributes["w"].Value);
					// A missing style attribute becomes -1, which lands in the same case as 0.
					int style = int.Parse(item.Attributes["style"] != null ? item.Attributes["style"].Value : "-1");

					SCol<PBox> currSCol = new SCol<PBox>(w);

					// The skin is looked up by the page cid as a string. A non-null BackColor on
					// that item overrides the skin-wide BackColor.
					ItemSkin currItemSkin = GenericUtility.CurrentSkin.GetItem(page.Cid.ToString());
					String itemBackColor = GenericUtility.CurrentSkin.BackColor;
					if ((currItemSkin != null) && (currItemSkin.BackColor != null))
						itemBackColor = currItemSkin.BackColor;

					PBox currPBox;

					// The style number picks the cell box: 0 or -1 disabled, 1 container, 2 image,
					// 3 text. Any other value also gives a disabled box.
					switch (style)
					{
						case -1:
						case 0: /* DISABLED */
							{
								currPBox = new PBoxDisabled();
								break;
							}
						case 1: /* CONTAINER */
							{
								currPBox = new PBoxContainer(itemBackColor);
								containers++;
								break;
							}
						case 2: /* IMG */
							{
								// A style-2 cell needs an img child whose text is the image
								// source.
								XmlNode src = item.SelectSingleNode("img");
								String source = src.InnerText;
								currPBox = new PBoxImage(source, itemBackColor);
								break;
							}
						case 3:/* TEXT */
							{
								XmlNode txtId = item.SelectSingleNode("txtId");
								XmlNode oAlign = item.SelectSingleNode("oalign");
								XmlNode vAlign = item.SelectSingleNode("valign");

								// A missing txtId gives key -1, and a missing oalign or valign
								// reads as 0. Values outside 0 to 2 keep the Center and Middle
								// defaults. For example, oalign 1 with valign 2 gives Left and
								// Bottom, while oalign 5 stays Center.
								short key = txtId != null ? short.Parse(txtId.InnerText) : (short)(-1);
								short oA = oAlign != null ? short.Parse(oAlign.InnerText) : (short)0;
								short vA = vAlign != null ? short.Parse(vAlign.InnerText) : (short)0;

								TxtOAlign oAlign2 = TxtOAlign.Center;
								if (oA == 0) oAlign2 = TxtOAlign.Center;
								if (oA == 1) oAlign2 = TxtOAlign.Left;
								if (oA == 2) oAlign2 = TxtOAlign.Right;

								TxtVAlign vAlign2 = TxtVAlign.Middle;
								if (vA == 0) vAlign2 = TxtVAlign.Middle;
								if (vA == 1) vAlign2 = TxtVAlign.Top;
								if (vA == 2) vAlign2 = TxtVAlign.Bottom;

								// Font, text colour and font size each fall back to the skin-wide
								// value on their own, so an item skin may override only some of
								// them.
								String font = GenericUtility.CurrentSkin.Font;
								if ((currItemSkin != null) && (currItemSkin.Font != null))
									font = currItemSkin.Font;

								String textColor = GenericUtility.CurrentSkin.TextColor;
								if ((currItemSkin != null) && (currItemSkin.TextColor != null))
									textColor = currItemSkin.TextColor;

								String fontSize = GenericUtility.CurrentSkin.FontSize;
								if ((currItemSkin != null) && (currItemSkin.FontSize != null))
									fontSize = currItemSkin.FontSize;

								currPBox = new PBoxText(key, font, textColor, fontSize, itemBackColor, oAlign2, vAlign2);
								break;
							}
						default:
							{
								currPBox = new PBoxDisabled();
								break;
							}
					}

					// The column width is set again with the same w that was passed to the
					// constructor.
					currSCol.Width = w;
					currSCol.Element = currPBox;
					currSRow.AddCol(currSCol);

				}

				// Assigned on each row with the running total, so after the last row it holds the
				// page total. For example, two containers in row 1 and one in row 2 give 2, then
				// 3.
				page.Containers = containers;
				page.PGrid.AddRow(currSRow);
			}
		}

		/// <summary>
		/// GetAttributes returns null only when there is no properties node, and in that case the
		/// page keeps no attributes.
		/// </summary>
		private void AddPropertiesToPage(Page page, XmlNode propNode)
		{
			List<Entity2.Attributes.Attribute> attributes = GetAttributes(propNode, page.Cid);
			if (attributes == null)
				return;

			foreach (Entity2.Attributes.Attribute a in attributes)
				page.AddAttribute(a);
		}

		/// <summary>
		/// Turns each direct element child of a properties node into an Attribute subclass chosen
		/// by the element name. Comments and text nodes are skipped, and unrecognised names leave
		/// tempAttr null so nothing is added. Every attribute receives the owning item's cid. The
		/// result is null for a missing node and an empty list for a node with no recognised
		/// children.
		/// </summary>
		private List<Entity2.Attributes.Attribute> GetAttributes(XmlNode propNode, int guiContainerCid)
		{
			if (propNode == null)
				return null;

			List<Entity2.Attributes.Attribute> attributes = new List<Entity2.Attributes.Attribute>();
			foreach (XmlNode i in propNode)
			{
				if (i.NodeType == XmlNodeType.Element)
				{
					String s = i.Name;
					Entity2.Attributes.Attribute tempAttr = null;
					switch (s)
					{
						case "textbox":
							{
								#region textbox
								// For a textbox, confTag, lblTxt and prpDescription are required
								// attributes, while txtPtr is optional and defaults to an empty
								// string.
								tempAttr = new TextBoxAtt(i.Attributes["confTag"].Value, guiContainerCid);
								(tempAttr as TextBoxAtt).TxtPtr = "";//this is an optional tag
								if (i.Attributes["txtPtr"] != null)
									(tempAttr as TextBoxAtt).TxtPtr = i.Attributes["txtPtr"].Value;
								tempAttr.LblTxt = GenericUtility.GetString(i.Attributes["lblTxt"].Value);
								tempAttr.PropertyDescription = GenericUtility.GetString(i.Attributes["prpDescription"].Value);
								// The DefValueSrc value falls back to dictionary in three cases:
								// the attribute is missing, it is empty, or Enum.Parse rejects it.
								if (i.Attributes["defValueSrc"] == null)
								{
									(tempAttr as TextBoxAtt).DefValueSrc = TextBoxAtt.DefValSrc.dictionary;
									// Set dictionary as DefValueSrc if node doesn't exists (retrocompatibility)
								}
								else
								{
									String txtArrSrc = i.Attributes["defValueSrc"].Value;
									try
									{
										if (String.IsNullOrEmpty(txtArrSrc))
											(tempAttr as TextBoxAtt).DefValueSrc = TextBoxAtt.DefValSrc.dictionary; // Set dictionary as DefValueSrc if tag is empty (retrocompatibility)
										else
											(tempAttr as TextBoxAtt).DefValueSrc = (TextBoxAtt.DefValSrc)(Enum.Parse(typeof(TextBoxAtt.DefValSrc), txtArrSrc));
									}
									catch (Exception exc)
									{
										(tempAttr as TextBoxAtt).DefValueSrc = TextBoxAtt.DefValSrc.dictionary; // Set dictionary as DefValueSrc if exception is caught (retrocompatibility)
									}
								}
								break;
								#endregion
							}
						case "combo":
							{
								// The type attribute is parsed as an int and cast to ComboType to
								// pick the combo subclass.
								ComboAttribute.ComboType type = (ComboAttribute.ComboType)(int.Parse(i.Attributes["type"].Value));
								switch (type)
								{
									case ComboAttribute.ComboType.numeric:
										{
											#region numeric
											// A numeric combo requires integer min and max
											// attributes as its range.
											tempAttr = new NumericComboAtt(i.Attributes["confTag"].Value, int.Parse(i.Attributes["min"].Value), int.Parse(i.Attributes["max"].Value), guiContainerCid);
											break;
											#endregion
										}
									case ComboAttribute.ComboType.textual:
										{
											#region textual
											tempAttr = new TextualComboAtt(i.Attributes["confTag"].Value, guiContainerCid);
											List<GenericItem> vals = new List<GenericItem>();
											// Each comboItem child contributes one value/text
											// pair, in document order.
											foreach (XmlNode curDsqRuleRes in i.SelectNodes("comboItem"))
												vals.Add(new GenericItem(curDsqRuleRes.Attributes["value"].Value, curDsqRuleRes.Attributes["text"].Value));
											(tempAttr as TextualComboAtt).SetValues(vals);
											break;
											#endregion
										}
									case ComboAttribute.ComboType.datasource:
										{
											#region datasource
											// A datasource combo requires all four of
											// dataSourceQuery, keyName, valueName and
											// keyValuesAreAttributes, each copied as a raw string.
											tempAttr = new ComboDataSource(i.Attributes["confTag"].Value, guiContainerCid);
											(tempAttr as ComboDataSource).DataSourceQuery = i.Attributes["dataSourceQuery"].Value;
											(tempAttr as ComboDataSource).KeyName = i.Attributes["keyName"].Value;
											(tempAttr as ComboDataSource).ValueName = i.Attributes["valueName"].Value;
											(tempAttr as ComboDataSource).KeyValuesAreAttributes = i.Attributes["keyValuesAreAttributes"].Value;
											break;
											#endregion
										}
									case ComboAttribute.ComboType.dirList:
										{
											#region dirList
											// The optional path attribute is combined with
											// IXNONIXHelper.nationFoldersPath to locate the
											// folders that become combo entries.
											tempAttr = new NationAtt(i.Attributes["confTag"].Value, guiContainerCid);
											if (i.Attributes["path"] != null)
												(tempAttr as NationAtt).Path = i.Attributes["path"].Value;

											List<GenericItem> natList = new List<GenericItem>();

											List<String> nations = GenericUtility.GetNationFolders(Path.Combine(IXNONIXHelper.nationFoldersPath, (tempAttr as NationAtt).Path));
											foreach (String nation in nations)
											{
												// Each folder name is split on underscores. The
												// first part becomes the value and the second
												// becomes a text key. For example, "39_italy" gives
												// value "39" and key
												// "physicPar.ixnonix.pabx.prop.nation.combo.italy".
												// A name without an underscore makes [1] throw.
												String nationCode = nation.Split('_')[0];
												String nationName = nation.Split('_')[1];
												natList.Add(new GenericItem(nationCode, "physicPar.ixnonix.pabx.prop.nation.combo." + nationName));
											}

											(tempAttr as NationAtt).SetValues(natList);
											break;
											#endregion
										}
									case ComboAttribute.ComboType.imgCombo:
										{
											#region imageCombo
											// An image combo reads its comboItem pairs the same
											// way as a textual combo.
											tempAttr = new ImageComboAtt(i.Attributes["confTag"].Value, guiContainerCid);
											List<GenericItem> vals = new List<GenericItem>();
											foreach (XmlNode curDsqRuleRes in i.SelectNodes("comboItem"))
											{
												vals.Add(new GenericItem(curDsqRuleRes.Attributes["value"].Value, curDsqRuleRes.Attributes["text"].Value));
											}

											// The enableImg and disableImg attributes are read,
											// and then required, only when imgPtr is present.
											if (i.Attributes["imgPtr"] != null)
											{
												(tempAttr as ImageComboAtt).ImgPtr = i.Attributes["imgPtr"].Value;
												(tempAttr as ImageComboAtt).EnableImage = i.Attributes["enableImg"].Value;
												(tempAttr as ImageComboAtt).DisableImage = i.Attributes["disableImg"].Value;
											}

											(tempAttr as ImageComboAtt).SetValues(vals);
											break;
											#endregion
										}
								}
								// These steps run for every combo subtype. Build is called after
								// SetValues, once the subtype fields and the label are in place.
								tempAttr.LblTxt = GenericUtility.GetString(i.Attributes["lblTxt"].Value);
								tempAttr.PropertyDescription = GenericUtility.GetString(i.Attributes["prpDescription"].Value);
								(tempAttr as ComboAttribute).Build();
								break;
							}
						case "automationAddress":
							{
								#region automation address
								tempAttr = new AutomationAddressAtt(i.Attributes["confTag"].Value, guiContainerCid);
								tempAttr.LblTxt = GenericUtility.GetString(i.Attributes["lblTxt"].Value);
								tempAttr.PropertyDescription = GenericUtility.GetString(i.Attributes["prpDescription"].Value);
								// A missing addressType gives undefined. A present value must
								// parse as an AddressType name or number, because unlike the
								// textbox case there is no fallback here.
								if (i.Attributes["addressType"] == null)
									(tempAttr as AutomationAddressAtt).AutomationAddressType = AutomationAddressAtt.AddressType.undefined;
								else
								{
									String addressSrc = i.Attributes["addressType"].Value;
									(tempAttr as AutomationAddressAtt).AutomationAddressType = (AutomationAddressAtt.AddressType)(Enum.Parse(typeof(AutomationAddressAtt.AddressType), addressSrc));
								}
								// Multiple is changed only when bool.TryParse accepts the text
								// ("true" or "false" in any case). Any other text leaves the
								// attribute's own default.
								if (i.Attributes["multiple"] != null)
								{
									bool isMulti = false;
									if (bool.TryParse(i.Attributes["multiple"].Value, out isMulti))
										(tempAttr as AutomationAddressAtt).Multiple = isMulti;
								}
								break;
								#endregion
							}
						// This case and those that follow differ only in the class created. Each
						// one needs confTag, lblTxt and prpDescription.
						case "listOfAutomationAddress":
							{
								#region automation address
								tempAttr = new ListOfAutomationAddressAtt(i.Attributes["confTag"].Value, guiContainerCid);
								tempAttr.LblTxt = GenericUtility.GetString(i.Attributes["lblTxt"].Value);
								tempAttr.PropertyDescription = GenericUtility.GetString(i.Attributes["prpDescription"].Value);
								break;
								#endregion
							}
                        case "listOfDiffAddress":
                            {
                                #region address
                                tempAttr = new ListOfDiffAddressAtt(i.Attributes["confTag"].Value, guiContainerCid);
                                tempAttr.LblTxt = GenericUtility.GetString(i.Attributes["lblTxt"].Value);
                                tempAttr.PropertyDescription = GenericUtility.GetString(i.Attributes["prpDescription"].Value);
                                break;
                                #endregion
                            }
						case "condTime":
							{
								#region condTime
								tempAttr = new CondTimeAtt(i.Attributes["confTag"].Value, guiContainerCid);
								tempAttr.LblTxt = GenericUtility.GetString(i.Attributes["lblTxt"].Value);
								tempAttr.PropertyDescription = GenericUtility.GetString(i.Attributes["prpDescription"].Value);
								break;
								#endregion
							}
						case "condDevice":
							{
								#region condDevice
								tempAttr = new CondDeviceAtt(i.Attributes["confTag"].Value, guiContainerCid);
								tempAttr.LblTxt = GenericUtility.GetString(i.Attributes["lblTxt"].Value);
								tempAttr.PropertyDescription = GenericUtility.GetString(i.Attributes["prpDescription"].Value);
								break;
								#endregion
							}
						case "actionOpen":
							{
								#region actionOpen
								tempAttr = new ActionOpenAtt(i.Attributes["confTag"].Value, guiContainerCid);
								tempAttr.LblTxt = GenericUtility.GetString(i.Attributes["lblTxt"].Value);
								tempAttr.PropertyDescription = GenericUtility.GetString(i.Attributes["prpDescription"].Value);
								break;
								#endregion
							}

						case "schedScen":
							{
								#region schedScen
								tempAttr = new SchedScenAtt(i.Attributes["confTag"].Value, guiContainerCid);
								tempAttr.LblTxt = GenericUtility.GetString(i.Attributes["lblTxt"].Value);
								tempAttr.PropertyDescription = GenericUtility.GetString(i.Attributes["prpDescription"].Value);
								break;
								#endregion
							}
						case "multimediaSources":
							{
								#region list of MultimediaSources
								tempAttr = new ListOfMultimediaSourcesAtt(i.Attributes["confTag"].Value, guiContainerCid);
								tempAttr.LblTxt = GenericUtility.GetString(i.Attributes["lblTxt"].Value);
								tempAttr.PropertyDescription = GenericUtility.GetString(i.Attributes["prpDescription"].Value);
								break;
								#endregion
							}
						case "vctAddress":
							{
								#region vctAddress
								tempAttr = new VCTAddressAtt(i.Attributes["confTag"].Value, guiContainerCid);
								tempAttr.LblTxt = GenericUtility.GetString(i.Attributes["lblTxt"].Value);
								tempAttr.PropertyDescription = GenericUtility.GetString(i.Attributes["prpDescription"].Value);
								break;
								#endregion
							}
						case "languagebox":
							{
								#region languagebox
								tempAttr = new LanguageBoxAtt(i.Attributes["confTag"].Value, guiContainerCid);
								tempAttr.LblTxt = GenericUtility.GetString(i.Attributes["lblTxt"].Value);
								tempAttr.PropertyDescription = GenericUtility.GetString(i.Attributes["prpDescription"].Value);
								// A languagebox uses the TextBoxAtt.DefValSrc enum. A missing
								// attribute defaults to dictionary, but a present value that does
								// not parse throws because there is no catch here.
								if (i.Attributes["defValueSrc"] == null)
									(tempAttr as LanguageBoxAtt).DefValueSrc = TextBoxAtt.DefValSrc.dictionary; // Set dictionary as DefValueSrc if node doesn't exists
								else
								{
									String txtArrSrc = i.Attributes["defValueSrc"].Value;
									(tempAttr as LanguageBoxAtt).DefValueSrc = (TextBoxAtt.DefValSrc)(Enum.Parse(typeof(TextBoxAtt.DefValSrc), txtArrSrc));
								}
								break;
								#endregion
							}
						case "runEvent":
							{
								#region runEvent
								// A runEvent is the only type built without a confTag; it takes
								// just the container cid.
								tempAttr = new RunEventAtt(guiContainerCid);
								tempAttr.LblTxt = GenericUtility.GetString(i.Attributes["lblTxt"].Value);
								tempAttr.PropertyDescription = GenericUtility.GetString(i.Attributes["prpDescription"].Value);
								break;
								#endregion
							}
					}

					// These flags and strings are shared by all attribute types. readOnly,
					// mandatory and notEqualToDefault become true only for the exact lowercase
					// text "true". visible becomes false only for exact "false". The string
					// settings default to empty.
					if (tempAttr != null)
					{
						tempAttr.ReadOnly = false; // default value
						if ((i.Attributes["readOnly"] != null) && (i.Attributes["readOnly"].Value.Equals("true")))
							tempAttr.ReadOnly = true;

						tempAttr.Visible = true; // default value
						if ((i.Attributes["visible"] != null) && (i.Attributes["visible"].Value.Equals("false")))
							tempAttr.Visible = false;
						tempAttr.Mandatory = false; // default value
						if ((i.Attributes["mandatory"] != null) && (i.Attributes["mandatory"].Value.Equals("true")))
							tempAttr.Mandatory = true;

						tempAttr.DefValue = String.Empty; // default value
						if (i.Attributes["defValue"] != null)
							tempAttr.DefValue = i.Attributes["defValue"].Value;
						tempAttr.UniqueConstraint = String.Empty; // default value
						if (i.Attributes["uniqueConstraint"] != null)
							tempAttr.UniqueConstraint = i.Attributes["uniqueConstraint"].Value;

						tempAttr.RegExp = String.Empty; // default value
						if (i.Attributes["regExp"] != null)
							tempAttr.RegExp = i.Attributes["regExp"].Value;

						tempAttr.RegExpErrMsg = String.Empty; // default value
						if (i.Attributes["regExpErrMsg"] != null)
							tempAttr.RegExpErrMsg = i.Attributes["regExpErrMsg"].Value;

						tempAttr.NotEqualToDefault = false;
						if ((i.Attributes["notEqualToDefault"] != null) && (i.Attributes["notEqualToDefault"].Value.Equals("true")))
							tempAttr.NotEqualToDefault = true;

						if (tempAttr != null)
							attributes.Add(tempAttr);

					}
				}
			}

			return attributes;
		}

		/// <summary>
		/// Builds one Command per type-2 item. Its cid and id are parsed as short and then widened
		/// to int, so numbers outside the short range throw OverflowException.
		/// </summary>
		private List<Command> CreateCommands(XmlNodeList commandListNode)
		{
			List<Command> tempList = new List<Command>();
			int cid, id;
			String toolTipDesc, pageName;

			foreach (XmlNode commandNode in commandListNode)
			{
				toolTipDesc = "";
				pageName = "";

				cid = short.Parse(commandNode.Attributes["cid"].Value);
				id = short.Parse(commandNode.Attributes["id"].Value);

				XmlNode nameXmlNode = commandNode.SelectSingleNode("name");
				XmlNode descrXmlNode = commandNode.SelectSingleNode("descr");
				XmlNode toolboxImgXmlNode = commandNode.SelectSingleNode("toolboxImg");
				// A missing or blank toolboxImg falls back to defaultThumbnail.png, which is
				// resolved inside GenericUtility.SkinFolder.
				String imgName = string.Empty;
				if (toolboxImgXmlNode != null)
					imgName = toolboxImgXmlNode.InnerText;
				else
					imgName = "defaultThumbnail.png";

				if ((imgName == null) || (imgName.Trim().Equals("")))
					imgName = "defaultThumbnail.png";

				Image toolBarImg = null;
				// Bug fix Default thumbnails are sometimes needed #12005
				string imgFullPath = Path.Combine(GenericUtility.SkinFolder, imgName);
				// Any failure while loading the image is rethrown as BTException 9015, carrying
				// the full path so the missing file can be identified.
				try
				{
					toolBarImg = GenericUtility.LoadImage(imgFullPath);
				}
				catch (Exception ex)
				{
					throw new BTException(9015, imgFullPath);
				}

				if (nameXmlNode != null)
					pageName = nameXmlNode.InnerText;
				if (descrXmlNode != null)
					toolTipDesc = GenericUtility.GetString(descrXmlNode.InnerText);

				// The name text is passed as the command's title and the translated descr text as
				// its tooltip.
				Command tempCommand = new Command(cid, id, pageName, toolTipDesc, toolBarImg);

				XmlNode structure = commandNode.SelectSingleNode("structure");
				XmlNode properties = commandNode.SelectSingleNode("properties");
				AddStructureToCommand(tempCommand, structure);
				AddPropertiesToCommand(tempCommand, properties, tempCommand.Cid);

				tempList.Add(tempCommand);
			}
			return tempList;
		}

		/// <summary>
		/// Works like AddStructureToPage but with CBox cells. Style 1 has no case here, so it falls
		/// to the empty box, and style 4 adds an image selector. The size is copied from the grid
		/// only when a structure exists.
		/// </summary>
		private void AddStructureToCommand(Command cmd, XmlNode structure)
		{
			if (structure == null)
				return;

			XmlNodeList rows = structure.SelectNodes("row");

			foreach (XmlNode currRow in rows)
			{
				int h = int.Parse(currRow.Attributes["h"].Value);
				//insert a new row in the page structure
				SRow<CBox> currSRow = new SRow<CBox>(h);

				XmlNodeList cols = currRow.SelectNodes("col");
				foreach (XmlNode items in cols)
				{
					int w = int.Parse(items.Attributes["w"].Value);
					int style = int.Parse(items.Attributes["style"] != null ? items.Attributes["style"].Value : "-1");

					SCol<CBox> currSCol = new SCol<CBox>(w);

					// The skin lookup repeats for each cell with the same cid, so every cell of a
					// command resolves the same colours.
					ItemSkin currItemSkin = GenericUtility.CurrentSkin.GetItem(cmd.Cid.ToString());
					String itemBackColor = GenericUtility.CurrentSkin.BackColor;
					if ((currItemSkin != null) && (currItemSkin.BackColor != null))
						itemBackColor = currItemSkin.BackColor;

					CBox currCBox;

					switch (style)
					{
						case -1:
						case 0: /* NOTHING */
							{
								currCBox = new CBoxEmpty(itemBackColor);
								break;
							}
						case 2: /* IMG */
							{
								XmlNode src = items.SelectSingleNode("img");
								String source = src.InnerText;
								currCBox = new CBoxImage(source, itemBackColor);
								break;
							}
						case 3: /* TEXT */
							{
								XmlNode txtId = items.SelectSingleNode("txtId");
								XmlNode oAlign = items.SelectSingleNode("oalign");
								XmlNode vAlign = items.SelectSingleNode("valign");

								short key = txtId != null ? short.Parse(txtId.InnerText) : (short)(-1);
								short oA = oAlign != null ? short.Parse(oAlign.InnerText) : (short)0;
								short vA = vAlign != null ? short.Parse(vAlign.InnerText) : (short)0;

								TxtOAlign oAlign2 = TxtOAlign.Center;
								if (oA == 0) oAlign2 = TxtOAlign.Center;
								if (oA == 1) oAlign2 = TxtOAlign.Left;
								if (oA == 2) oAlign2 = TxtOAlign.Right;

								TxtVAlign vAlign2 = TxtVAlign.Middle;
								if (vA == 0) vAlign2 = TxtVAlign.Middle;
								if (vA == 1) vAlign2 = TxtVAlign.Top;
								if (vA == 2) vAlign2 = TxtVAlign.Bottom;

								String font = GenericUtility.CurrentSkin.Font;
								if ((currItemSkin != null) && (currItemSkin.Font != null))
									font = currItemSkin.Font;

								String textColor = GenericUtility.CurrentSkin.TextColor;
								if ((currItemSkin != null) && (currItemSkin.TextColor != null))
									textColor = currItemSkin.TextColor;

								String fontSize = GenericUtility.CurrentSkin.FontSize;
								if ((currItemSkin != null) && (currItemSkin.FontSize != null))
									fontSize = currItemSkin.FontSize;

								currCBox = new CBoxText(key, font, textColor, fontSize, itemBackColor, oAlign2, vAlign2);
								break;
							}
						case 4: /* IMG SELECTOR */
							{
								XmlNode imgId = items.SelectSingleNode("imgId");
								// A missing imgId gives selector key -1.
								short key = imgId != null ? short.Parse(imgId.InnerText) : (short)(-1);

								currCBox = new CBoxImageSelector(key);
								break;
							}
						default:
							{
								currCBox = new CBoxEmpty(itemBackColor);
								break;
							}
					}

					currSCol.Width = w;
					currSCol.Element = currCBox;
					currSRow.AddCol(currSCol);
				}


				cmd.CGrid.AddRow(currSRow);
			}
			// The command's width and height are read from CGrid after every row has been added.
			cmd.Width = cmd.CGrid.Width;
			cmd.Heigth = cmd.CGrid.Heigth;
		}

		/// <summary>
		/// The cid is passed separately, and its caller supplies the command's own Cid.
		/// </summary>
		private void AddPropertiesToCommand(Command cmd, XmlNode propNode, int cmdCid)
		{
			List<Entity2.Attributes.Attribute> attributes = GetAttributes(propNode, cmdCid);
			if (attributes == null)
				return;

			foreach (Entity2.Attributes.Attribute a in attributes)
				cmd.AddAttribute(a);
		}

		/// <summary>
		/// Builds one Link per type-3 item, in the same way as commands, plus an optional lid child
		/// that defaults to -1. Here the toolbar image load is not wrapped, so its exception
		/// reaches the caller unchanged.
		/// </summary>
		private List<Link> CreateLinks(XmlNodeList linkListNode)
		{
			List<Link> tempList = new List<Link>();
			short cid, id, lid;
			String toolTipDesc, pageName;

			foreach (XmlNode linkNode in linkListNode)
			{
				toolTipDesc = "";
				pageName = "";
				lid = -1;

				cid = short.Parse(linkNode.Attributes["cid"].Value);
				id = short.Parse(linkNode.Attributes["id"].Value);

				XmlNode nameXmlNode = linkNode.SelectSingleNode("name");
				XmlNode descrXmlNode = linkNode.SelectSingleNode("descr");
				XmlNode lidXmlNode = linkNode.SelectSingleNode("lid");
				XmlNode toolboxImgXmlNode = linkNode.SelectSingleNode("toolboxImg");
				String imgName = string.Empty;
				if (toolboxImgXmlNode != null)
					imgName = toolboxImgXmlNode.InnerText;
				else
					imgName = "defaultThumbnail.png";

				if ((imgName == null) || (imgName.Trim().Equals("")))
					imgName = "defaultThumbnail.png";

				// The image path is resolved against the skin folder, using the same
				// defaultThumbnail.png fallback as commands.
				Image toolBarImg = GenericUtility.LoadImage(
					Path.Combine(GenericUtility.SkinFolder,
						imgName));

				if (nameXmlNode != null)
					pageName = nameXmlNode.InnerText;
				if (descrXmlNode != null)
					toolTipDesc = GenericUtility.GetString(descrXmlNode.InnerText);
				if (lidXmlNode != null)
					lid = short.Parse(lidXmlNode.InnerText);

				Link tempLink = new Link((int)cid, (int)id, pageName, toolTipDesc, lid, toolBarImg);

				XmlNode structure = linkNode.SelectSingleNode("structure");
				XmlNode properties = linkNode.SelectSingleNode("properties");
				AddStructureToLink(tempLink, structure);
				AddPropertiesToLink(tempLink, properties, tempLink.Cid);

				tempList.Add(tempLink);
			}
			return tempList;
		}

		/// <summary>
		/// Works like AddStructureToCommand, with LBox cells and styles 0, 2 and 3 only. The skin
		/// colours are resolved once per link, before the loops.
		/// </summary>
		private void AddStructureToLink(Link lnk, XmlNode structure)
		{
			if (structure == null)
				return;

			XmlNodeList rows = structure.SelectNodes("row");
			ItemSkin currItemSkin = GenericUtility.CurrentSkin.GetItem(lnk.Cid.ToString());
			String itemBackColor = GenericUtility.CurrentSkin.BackColor;
			if ((currItemSkin != null) && (currItemSkin.BackColor != null))
				itemBackColor = currItemSkin.BackColor;

			foreach (XmlNode currRow in rows)
			{
				int h = int.Parse(currRow.Attributes["h"].Value);
				//insert a new row in the page structure
				SRow<LBox> currSRow = new SRow<LBox>(h);

				XmlNodeList cols = currRow.SelectNodes("col");
				foreach (XmlNode items in cols)
				{
					int w = int.Parse(items.Attributes["w"].Value);
					int style = int.Parse(items.Attributes["style"] != null ? items.Attributes["style"].Value : "-1");

					SCol<LBox> currSCol = new SCol<LBox>(w);

					LBox currLBox;

					switch (style)
					{
						case -1:
						case 0: /* NOTHING */
							{
								currLBox = new LBoxEmpty(itemBackColor);
								break;
							}
						case 2: /* IMG */
							{
								XmlNode src = items.SelectSingleNode("img");
								String source = src.InnerText;
								currLBox = new LBoxImage(source, itemBackColor);
								break;
							}
						case 3: /* TEXT */
							{
								XmlNode txtId = items.SelectSingleNode("txtId");
								XmlNode oAlign = items.SelectSingleNode("oalign");
								XmlNode vAlign = items.SelectSingleNode("valign");

								short key = txtId != null ? short.Parse(txtId.InnerText) : (short)(-1);
								short oA = oAlign != null ? short.Parse(oAlign.InnerText) : (short)0;
								short vA = vAlign != null ? short.Parse(vAlign.InnerText) : (short)0;

								TxtOAlign oAlign2 = TxtOAlign.Center;
								if (oA == 0) oAlign2 = TxtOAlign.Center;
								if (oA == 1) oAlign2 = TxtOAlign.Left;
								if (oA == 2) oAlign2 = TxtOAlign.Right;

								TxtVAlign vAlign2 = TxtVAlign.Middle;
								if (vA == 0) vAlign2 = TxtVAlign.Middle;
								if (vA == 1) vAlign2 = TxtVAlign.Top;
								if (vA == 2) vAlign2 = TxtVAlign.Bottom;

								String font = GenericUtility.CurrentSkin.Font;
								if ((currItemSkin != null) && (currItemSkin.Font != null))
									font = currItemSkin.Font;

								String textColor = GenericUtility.CurrentSkin.TextColor;
								if ((currItemSkin != null) && (currItemSkin.TextColor != null))
									textColor = currItemSkin.TextColor;

								String fontSize = GenericUtility.CurrentSkin.FontSize;
								if ((currItemSkin != null) && (currItemSkin.FontSize != null))
									fontSize = currItemSkin.FontSize;

								currLBox = new LBoxText(key, font, textColor, fontSize, itemBackColor, oAlign2, vAlign2);
								break;
							}
						default:
							{
								currLBox = new LBoxEmpty(itemBackColor);
								break;
							}
					}

					currSCol.Width = w;
					currSCol.Element = currLBox;
					currSRow.AddCol(currSCol);
				}
				lnk.LGrid.AddRow(currSRow);
			}
			// As with commands, the size is copied from LGrid after all rows are added.
			lnk.Width = lnk.LGrid.Width;
			lnk.Heigth = lnk.LGrid.Heigth;
		}

		/// <summary>
		/// Attributes are tied to the link's cid passed by CreateLinks.
		/// </summary>
		private void AddPropertiesToLink(Link lnk, XmlNode propNode, int lnkCid)
		{
			List<Entity2.Attributes.Attribute> attributes = GetAttributes(propNode, lnkCid);
			if (attributes == null)
				return;

			foreach (Entity2.Attributes.Attribute a in attributes)
				lnk.AddAttribute(a);
		}
		#endregion

		#region load GUI navigation

		/// <summary>
		/// Applies the navigation file to a GUI that already holds its pages and items. It raises
		/// BTException 9010 when the root element is absent and 9011 when the root has no cid. The
		/// root page then gets its limits, insert mode and admissible items. Each page element
		/// whose cid matches a loaded page is configured the same way.
		/// </summary>
		private void LoadGUINavigation(GUI gui, String navFileName)
		{
			// Check if XML file exists
			if (File.Exists(navFileName) == false)
				throw new BTException(9009);

			XmlReader reader = new XmlTextReader(navFileName);
			XmlDocument doc = new XmlDocument();
			doc.PreserveWhitespace = false;
			doc.Load(reader);
			reader.Close();

			XmlNode rootXmlNode = doc.SelectSingleNode(NAV_ROOT_NODE_XPATH);
			if (rootXmlNode == null)
				throw new BTException(9010);

			// The cid text is parsed as short, so it must fit that range before it is widened to
			// int.
			int rootCid = rootXmlNode.Attributes["cid"] != null ? short.Parse(rootXmlNode.Attributes["cid"].Value) : -1;
			if (rootCid == -1)
				throw new BTException(9011);

			gui.RootPage = rootCid;

			// ------ ROOT ------
			Page tempPage = gui.GetPage(rootCid);

			// MinItemsAllowed defaults to 0 and MaxItemsAllowed to 100, each replaced only when
			// its attribute exists. The mode attribute is required, and values other than 0 or 1
			// leave Mode unchanged.
			tempPage.MinItemsAllowed = 0;
			tempPage.MaxItemsAllowed = 100;
			if (rootXmlNode.Attributes["min"] != null)
				tempPage.MinItemsAllowed = int.Parse(rootXmlNode.Attributes["min"].Value);
			if (rootXmlNode.Attributes["max"] != null)
				tempPage.MaxItemsAllowed = int.Parse(rootXmlNode.Attributes["max"].Value);

			int temp = int.Parse(rootXmlNode.Attributes["mode"].Value);
			switch (temp)
			{
				case 0:
					tempPage.Mode = Page.InsertMode.free;
					break;
				case 1:
					tempPage.Mode = Page.InsertMode.sequential;
					break;
			}

			AddAdmissibleItemsToPage(gui, tempPage, rootXmlNode);

			// ------ GENERIC PAGES ------
			XmlNodeList pagesXmlNodeList = doc.SelectNodes(NAV_PAGES_NODE_XPATH);
			// A page element without a cid looks up -1. Any element whose cid matches no loaded
			// page is skipped without error.
			foreach (XmlNode currPageXmlNode in pagesXmlNodeList)
			{
				int pageCid = currPageXmlNode.Attributes["cid"] != null ? short.Parse(currPageXmlNode.Attributes["cid"].Value) : -1;

				tempPage = gui.GetPage(pageCid);
				if (tempPage != null)
				{
					tempPage.MinItemsAllowed = 0;
					tempPage.MaxItemsAllowed = 100;
					if (currPageXmlNode.Attributes["min"] != null)
						tempPage.MinItemsAllowed = int.Parse(currPageXmlNode.Attributes["min"].Value);
					if (currPageXmlNode.Attributes["max"] != null)
						tempPage.MaxItemsAllowed = int.Parse(currPageXmlNode.Attributes["max"].Value);

					temp = int.Parse(currPageXmlNode.Attributes["mode"].Value);
					switch (temp)
					{
						case 0:
							tempPage.Mode = Page.InsertMode.free;
							break;

						case 1:
							tempPage.Mode = Page.InsertMode.sequential;
							break;
					}

					AddAdmissibleItemsToPage(gui, tempPage, currPageXmlNode);
				}
			}
		}

		/// <summary>
		/// Reads the pageItem children of a navigation node into page.AdmissibleItems and the
		/// page's default item cids. It does nothing for a null page.
		/// </summary>
		private void AddAdmissibleItemsToPage(GUI gui, Page page, XmlNode nodePage)
		{
			if (page == null)
				return;

			Boolean defaultItemCheck = false;
			//"pageItem" (XmlNode)
			//"pageItem=cid" (XmlAttribute)
			//"pageItem=min" (XmlAttribute)
			//"pageItem=max" (XmlAttribute)
			//"pageItem=showInToolBar" (XmlAttribute)
			//"pageItem=default" (XmlAttribute)
			XmlNodeList menusXmlNodeList = nodePage.SelectNodes("pageItem");

			short cid, min, max;
			bool showInToolBar;
			foreach (XmlNode menuXmlNode in menusXmlNodeList)
			{
				// These defaults are reset for each pageItem. Note that short.TryParse writes 0
				// when it fails, so an unparsable min or max becomes 0 rather than keeping the
				// default.
				max = 99;
				min = 0;
				showInToolBar = true;

				cid = menuXmlNode.Attributes["cid"] != null ? short.Parse(menuXmlNode.Attributes["cid"].Value) : short.Parse("-1");

				if (menuXmlNode.Attributes["min"] != null)
					short.TryParse(menuXmlNode.Attributes["min"].Value, out min);
				if (menuXmlNode.Attributes["max"] != null)
					short.TryParse(menuXmlNode.Attributes["max"].Value, out max);

				// Only the exact text "1" keeps the item in the toolbar; any other present value
				// hides it.
				if (menuXmlNode.Attributes["showInToolBar"] != null)
					if (menuXmlNode.Attributes["showInToolBar"].Value.ToString().Equals("1"))
						showInToolBar = true;
					else
						showInToolBar = false;

				// The default flag is compared case-insensitively to TRUE. Its cid is recorded
				// before the item lookup, so it is stored even when no item matches.
				if ((menuXmlNode.Attributes["default"] != null) && (menuXmlNode.Attributes["default"].Value.ToString().ToUpper().Equals("TRUE")))
				{
					page.AddDefaultItemsCid(cid);
					defaultItemCheck = true;
				}

				// Items without a cid, or whose cid GetItem cannot resolve, are left out of
				// AdmissibleItems. Their min, max and toolbar settings are then dropped.
				if (cid != -1)
				{
					Item itemToAdd = gui.GetItem(cid);
					if (itemToAdd != null)
						page.AdmissibleItems.Add(new PageItem(itemToAdd, min, max, showInToolBar));
				}
			}

			// If page has admissibleItems and doesn't have defaultItems, set the first admissibleItem as default item.
			if (!defaultItemCheck && (page.AdmissibleItems.Count > 0))
				page.AddDefaultItemsCid((short)page.AdmissibleItems[0].PItem.Cid);
		}
		#endregion

		/// <summary>
		/// Only the shared image cache in GenericUtility is released; the GUI object returned by
		/// LoadGUI is not touched.
		/// </summary>
		public void UnloadGUI()
		{
			GenericUtility.DisposeImages();
		}
	}
}
