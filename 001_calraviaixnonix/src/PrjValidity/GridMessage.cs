namespace calravia.ixnonix.PrjValidity
{
    public class GridMessage
    {
        private MessageType _msgType;
        private object _entytyRef;
        private string _desc = string.Empty;

        public GridMessage(MessageType msgType, string desc, object entityRef)
        {
            _msgType = msgType;
            _desc = desc;
            _entytyRef = entityRef;
        }

        #region Properties
        public MessageType MsgType
        {
            get { return _msgType; }
            set { _msgType = value; }
        }
        public string Desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        public object EntytyRef
        {
            get { return _entytyRef; }
            set { _entytyRef = value; }
        }
        #endregion

    }
}
