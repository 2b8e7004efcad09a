/*
 * Holds the nation-level settings as plain objects: a description, an emergency number list and a
 * list of voice messages, each created in the constructor so none starts null. Messages keeps its
 * entries in the order they were added, copies them entry by entry, and serialises them by joining
 * each message's own XML at the given indent.
 */
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Text;

namespace calravia.TiPABX.LogicalParameter.Model
{
	/// <summary>
	/// The nation's emergency numbers and voice messages, edited together in one dialog.
	/// </summary>
	public class LanguagesAndNations
	{
		public string Description { get; set; }
		public EmergencyNumbers EmergencyNumberList { get; set; }
		public Messages WavMessagesList { get; set; }

		public LanguagesAndNations()
		{
			Description=LanguagesAndNationsDescriptor.Description;
			EmergencyNumberList=new EmergencyNumbers();
			WavMessagesList=new Messages();
		}
	}

	public class Supplier
    {
		public int Enabled { get; set; }
        public string Description { get; set; }
        public string SupplierCode { get; set; }
        public int LCREnabled { get; set; }

		public Supplier(){}
	}

	public class Messages
    {
		public string Description { get; set; }
		public List<Message> WavMessageList { get; set; }

		public Messages()
        {
			WavMessageList=new List<Message>();
			Description=LanguagesAndNationsDescriptor.MessagesDescription;
		}

		/// <summary>
		/// Builds a Message from the separate fields and passes it to the single-object overload,
		/// so both paths end in the same list append.
		/// </summary>
		public void AddMessages(string id,string meaning,string text,int minLength,int maxLength)
		{
			Message m=new Message();
			m.ID=id;
			m.Meaning=meaning;
			m.Text=text;
			m.MinLength=minLength;
			m.MaxLength=maxLength;
			AddMessages(m);
		}
		public void AddMessages(Message message)
		{
			WavMessageList.Add(message);
		}
		/// <summary>
		/// Returns a new Messages whose list holds new Message objects built from each current
		/// entry's fields, so editing the copy's entries leaves the original untouched; the
		/// description comes from the descriptor default, not from this instance.
		/// </summary>
		public Messages Copy()
		{
			Messages messages=new Messages();

			foreach (Message current in WavMessageList)
				messages.AddMessages(current.ID,current.Meaning,current.Text,current.MinLength,current.MaxLength);
			return messages;
		}

		/// <summary>
		/// Emits only the messages with no wrapping element, so an empty list yields an empty
		/// string.
		/// </summary>
		public string ToXML(int indent)
		{
			StringBuilder builder=new StringBuilder();
			foreach (Message message in WavMessageList)
				builder.Append(message.ToXML(indent));
			return builder.ToString();
		}
	}
}
