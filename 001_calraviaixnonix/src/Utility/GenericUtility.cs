using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CalraVia.Core.Resources;
using CalraVia.GUI.Template.v2;
using calravia.ixnonix.DataStructure;
using calravia.ixnonix.Entity2.Project;
using calravia.ixnonix.PanelCreator;

namespace calravia.ixnonix.Utility
{
    /// <summary>
    /// Static application state: temp and skin folders, theme, resource managers, language and
    /// image cache, shared by the whole process.
    /// </summary>
    class GenericUtility
    {
        static string _tmpFolder;
        static string _skinFolder;
        static skins.Skin _currentSkin = null;
        static BTThemeParser _tp = null;
        static bool _textID;



        static TxtResourceManager _rm;
        static TxtResourceManager _crm;
        static string _lang;

        internal static string TmpFolder
        {
            get { return GenericUtility._tmpFolder; }
            set { GenericUtility._tmpFolder = value; }
        }

        internal static string SkinFolder
        {
            get { return GenericUtility._skinFolder; }
            set { GenericUtility._skinFolder = value; }
        }

        internal static skins.Skin CurrentSkin
        {
            get { return GenericUtility._currentSkin; }
            set { GenericUtility._currentSkin = value; }
        }

        public static BTThemeParser ThemeParser
        {
            get { return GenericUtility._tp; }
            set { GenericUtility._tp = value; }
        }

        public static bool TextID
        {
            get { return GenericUtility._textID; }
            set { GenericUtility._textID = value; }
        }

        internal static PanelCreator.GUIPanelCreator PanelCreator = new GUIPanelCreator();

        internal static TicketManager TicketManager = new TicketManager();

        /// <summary>
        /// Default resource manager
        /// </summary>
        public static TxtResourceManager RM
        {
            get { return GenericUtility._rm; }
            set { GenericUtility._rm = value; }
        }
        /// <summary>
        /// Custom resource manager
        /// </summary>
        public static TxtResourceManager CRM
        {
            get { return GenericUtility._crm; }
            set { GenericUtility._crm = value; }
        }

        public static string Lang
        {
            get { return GenericUtility._lang; }
            set { GenericUtility._lang = value; }
        }

        /// <summary>
        /// Change the currente language
        /// </summary>
        /// <param name="lang">language code</param>
        public static void ChangeLanguage(string lang)
        {
            try
            {
                // On failure RM keeps its previous manager and the error is shown; its text comes
                // from RM, which must already be set.
                RM = LanguageManager.InitLanguage(lang, "calravia.IXNONIX");
            }
            catch (Exception ex)
            {
                MessageBox.Show(GetString("internalError", ex.Message, ex.StackTrace), GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Return the correct resource manager depending of value of input string
        /// </summary>
        /// <param name="val">input string</param>
        /// <returns>correct resource manager</returns>
        public static TxtResourceManager GetRM(string val)
        {
            // The custom manager overrides the default only for keys it contains; other keys fall
            // back to RM.
            if (CRM == null)
            {
                return RM;
            }
            else
            {
                if (CRM.Contains(val))
                    return CRM;
                else
                    return RM;
            }
        }

        /// <summary>
        /// Check if string contains a custom string in RM or LM
        /// </summary>
        /// <param name="val">input string</param>
        /// <returns>true if match is found</returns>
        public static bool ContainsString(string val)
        {
            bool ret = false;
            if (RM != null)
            {
                if (RM.Contains(val))
                    ret = true;
            }

            if (CRM != null)
            {
                if (CRM.Contains(val))
                    ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Return the custom string from correct manager
        /// </summary>
        /// <param name="val">input string</param>
        /// <returns>custom string from RM or LM</returns>
        public static string GetString(string val)
        {
            // Throws if both CRM and RM are null.
            return GetRM(val).GetString(val);
        }

        /// <summary>
        /// Return the custom string from correct manager
        /// </summary>
        /// <param name="val">input string</param>
        /// <param name="arg">string argument of input string</param>
        /// <returns>custom string from RM or LM</returns>
        public static string GetString(string val, string arg)
        {
            return GetRM(val).GetString(val, arg);
        }

        /// <summary>
        /// Return the custom string from correct manager
        /// </summary>
        /// <param name="val">input string</param>
        /// <param name="arg">int argument of input string</param>
        /// <returns>custom string from RM or LM</returns>
        public static string GetString(string val, int arg)
        {
            return GetRM(val).GetString(val, arg);
        }

        /// <summary>
        /// Return the custom string from correct manager
        /// Usage:
        ///    GetString("string", "arg1", "arg2")
        /// </summary>
        /// <param name="val">input string</param>
        /// <returns>custom string from RM or LM</returns>
        public static string GetString(string val, params string[] args)
        {
            return GetRM(val).GetString(val, args);
        }

        /// <summary>
        /// Initialize the application
        /// </summary>
        /// <param name="langCode">language code</param>
        public static void InitApplication(string langCode)
        {
            RM = LanguageManager.InitLanguage(langCode, "calravia.IXNONIX");
            // Unlike ChangeLanguage, this sets TextID on the new manager and lets load errors
            // propagate.
            RM.TextID = TextID;
        }

        /// <summary>
        /// Keyed by path; every image in it is owned by this cache and disposed by DisposeImage or
        /// DisposeImages.
        /// </summary>
        static internal Hashtable guiResources = new Hashtable();

        /// <summary>
        /// This static method is used to trace and avoid loading of the same image twice
        /// </summary>
        /// <param name="path">image path</param>
        /// <returns>image</returns>
        public static Image LoadImage(string path)
        {
            Image img = null;
            // The cached instance is shared, so callers must not dispose it themselves or later
            // lookups return a disposed image.
            if (!guiResources.ContainsKey(path))
            {
                img = CalraVia.Core.Utils.BTUtil.LoadImage(path);
                IXNONIXHelper.logger.Log("[GenericUtility][LoadImage] adding '{0}'", path);
                guiResources.Add(path, img);
            }
            else
            {
                img = guiResources[path] as Image;
            }

            return img;
        }

        /// <summary>
        /// This static method is used to trace and dispose image
        /// </summary>
        /// <param name="path">image path</param>
        public static void DisposeImage(string path)
        {
            if (guiResources.ContainsKey(path))
            {
                Image img = guiResources[path] as Image;
                // Removed after disposing so the path loads afresh on the next LoadImage.
                img.Dispose();
                guiResources.Remove(path);
            }

            // Forces a collection to reclaim the image's native memory at once.
            GC.Collect();
        }

        /// <summary>
        /// This static method is used to trace and dispose images
        /// </summary>
        public static void DisposeImages()
        {
            Image img;
            foreach (string key in guiResources.Keys)
            {
                IXNONIXHelper.logger.Log("[GenericUtility][DisposeImages] removing '{0}'", key);
                img = guiResources[key] as Image;
                // Throws if a cached entry is null or not an Image, leaving the cache uncleared.
                img.Dispose();
            }
            guiResources.Clear();

            GC.Collect();
        }

        /// <summary>
        /// Measures rendered width more exactly than MeasureString by drawing the text
        /// right-aligned in a 32-pixel strip and scanning back for ink.
        /// </summary>
        public static int MeasureDisplayStringWidth(Graphics graphics, string text, Font font)
        {
            Bitmap bitmap = new Bitmap(32, 1, graphics);
            SizeF sz = graphics.MeasureString(text, font);
            Graphics graphics1 = Graphics.FromImage(bitmap);
            int width = (int)sz.Width;
            if (graphics1 != null)
            {
                graphics1.Clear(Color.White);
                // The appended "|" marks the right end, so trailing spaces are counted in the
                // width.
                graphics1.DrawString(text + "|", font, Brushes.Black, (float)(32 - width), (float)(-font.Height / 2));
                for (int pixelX = 31; pixelX >= 0; pixelX--)
                {
                    // Each white column from the right trims one pixel off the MeasureString width
                    // until the first non-white pixel.
                    width--;
                    if (bitmap.GetPixel(pixelX, 0).R != 255)
                    {
                        break;
                    }
                }
                graphics1.Dispose();
            }
            bitmap.Dispose();
            return width;
        }


        /// <summary>
        /// Return a list of nation (string) containing folders like code_name
        /// </summary>
        /// <param name="nationPath"></param>
        /// <returns></returns>
        public static List<string> GetNationFolders(string nationPath)
        {
            List<string> list = new List<string>();
            foreach (string folder in Directory.GetDirectories(nationPath))
            {
                foreach (string nation in Directory.GetDirectories(folder))
                {
                    string[] arrNation = nation.Split('\\', '/');
                    string _nation = arrNation[arrNation.Length - 1];
                    // Only second-level folder names containing "_", like code_name, are listed.
                    if (_nation.Contains("_"))
                    {
                        list.Add(_nation);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Seleziono il file cui devo levare default, e mandare quello nazionale
        /// </summary>
        /// <param name="workingFolder"></param>
        /// <param name="nationId"></param>
        /// <returns></returns>
        public static string GetCurrentNationFile(string workingFolder, string nationId)
        {
            // Returns the first matching file other than the default, messages and numbers files;
            // order follows the file system.
            foreach (string file in Directory.GetFiles(workingFolder, nationId + "_*"))
            {
                if (!Path.GetFileName(file).EndsWith("_default.xml")
                    && !Path.GetFileName(file).EndsWith("_messages.xml")
                    && !Path.GetFileName(file).EndsWith("_numbers.xml"))
                    return file;
            }
            return string.Empty;
        }

        /// <summary>
        /// Return the row and column of the given square, -1 if not found
        /// </summary>
        /// <param name="square"></param>
        /// <returns></returns>
        public static void GetCoordFromSquare(int square, Structure<ItemInst> ProjectGridItems, out int row, out int col)
        {
            int i = -1;
            int j = -1;
            int counter = -1;
            // Both outputs stay -1 when square is negative or past the last cell.
            row = -1;
            col = -1;
            if (square >= 0)
            {
                foreach (SRow<ItemInst> SROW in ProjectGridItems.Rows)
                {
                    i++;
                    j = -1;
                    foreach (SCol<ItemInst> SCOL in SROW.Cols)
                    {
                        j++;
                        // Cells are counted row by row; with rows of 3 cells, square 4 is row 1,
                        // col 1.
                        counter++;
                        if (counter == square)
                        {
                            row = i;
                            col = j;
                            return;

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Return -1 if not found
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="ProjectGridItems"></param>
        /// <returns></returns>
        public static int GetSquareFromCoord(int row, int col, Structure<ItemInst> ProjectGridItems)
        {
            int i = -1;
            int j = -1;
            int counter = -1;
            // Returns -1 for negative or out-of-range coordinates; rows may differ in length.
            if (row >= 0 && col >= 0)
            {
                foreach (SRow<ItemInst> SROW in ProjectGridItems.Rows)
                {
                    i++;
                    j = -1;
                    foreach (SCol<ItemInst> SCOL in SROW.Cols)
                    {
                        j++;
                        counter++;
                        if (i == row && j == col)
                        {
                            return counter;
                        }
                    }
                }
            }
            return -1;
        }
    }

    /// <summary>
    /// This class is a synchronization mechanism that produces its new ticket id
    /// avoiding already used ids 
    /// </summary>
    class TicketManager
    {
        /// <summary>
        /// Not taken under the lock, so it must not run while ids are being handed out.
        /// </summary>
        static internal void Clear()
        {
            _id  =  0;
            usedTickets.Clear();
        }

        /// <summary>
        /// This method is used to set a busy id
        /// </summary>
        /// <param name="id">id to set busy</param>
        internal static void SetBusyID(int id)
        {
            lock (thisLock)
            {
                // A list scan makes each check linear in the number of ids used.
                if (usedTickets.Contains(id))
                {
                    IXNONIXHelper.logger.Log("[TicketManager][SetBusyID] >>> DUPLICATE ID! {0}", id.ToString());
                    // 9006 is the error code for a duplicate id.
                    throw new CalraVia.Core.Exceptions.BTException(9006 , string.Empty);
                }

                IXNONIXHelper.logger.Log("[TicketManager][SetBusyID] >>> adding id={0}", id.ToString());
                usedTickets.Add(id);
            }
        }

        /// <summary>
        /// This method is used to get a new id and register it as busy
        /// </summary>
        /// <returns>new id</returns>
        internal static int GetNewID()
        {
            return GetNewID(true);
        }

        /// <summary>
        /// This method is used to get a new id and set or not busy.
        /// </summary>
        /// <param name="setBusy">true if you certainly want to register it</param>
        /// <returns>the get new id</returns>
        internal static int GetNewID(bool setBusy)
        {
            lock (thisLock)
            {
                // Skips ids registered with SetBusyID, so ids loaded from a project are never
                // handed out again.
                do
                {
                    _id++;
                } while (usedTickets.Contains(_id));

                // Lock re-entry from the same thread is allowed, so calling SetBusyID here does
                // not deadlock.
                if (setBusy)
                    SetBusyID(_id);

                // With setBusy false the id is not reserved, and the next call can return it
                // again.
                return _id;
            }
        }

        static object thisLock = new object();
        static int _id = 0;

        /// <summary>
        /// List of used tickets
        /// </summary>
        static List<int> usedTickets = new List<int>();
    }

}
