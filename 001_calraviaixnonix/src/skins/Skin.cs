using System.Collections;

namespace calravia.ixnonix.skins
{
    public class Skin
    {
        private string _desc;
        private string _id;
        private string _name;
        private string _ver;
        private string _font;
        private string _fontSize;
        private string _txtColor;
        private string _backColor;
        private string _preview;

        //ID , ITEM_SKIN
        private Hashtable skinnedElements = new Hashtable();


        public string Description
        {
            get
            {
                return _desc;
            }
            set
            {
                _desc = value;
            }
        }
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public string Ver
        {
            get { return _ver; }
            set { _ver = value; }
        }
        public string Font
        {
            get { return _font; }
            set { _font = value; }
        }
        public string FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }
        public string TextColor
        {
            get { return _txtColor; }
            set { _txtColor = value; }
        }
        public string BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }
        public string Preview
        {
            get { return _preview; }
            set { _preview = value; }
        }
        
        public override string ToString()
        {
            return _name;
        }

        public void PutItem(ItemSkin itemSkin)
        {
            if (!skinnedElements.ContainsKey(itemSkin.Cid))
                skinnedElements.Add(itemSkin.Cid, itemSkin);
        }
        public ItemSkin GetItem(string cid)
        {
            return skinnedElements[cid] as ItemSkin;
        }
    }

    public class ItemSkin
    {
		private string _cid;
		public string Cid
		{
			get { return _cid; }
			set { _cid = value; }
		}
		private string _font;
		public string Font
		{
			get { return _font; }
			set { _font = value; }
		}
		private string _fontSize;
		public string FontSize
		{
			get { return _fontSize; }
			set { _fontSize = value; }
		}
		private string _backColor;
		public string BackColor
		{
			get { return _backColor; }
			set { _backColor = value; }
		}
		private string _txtColor;
		public string TextColor
		{
			get { return _txtColor; }
			set { _txtColor = value; }
		}
    }
}
