/*
 * Models one address-book entry and decides whether its contents fit its type. The static
 * IsValidNumber checks a number string against the rule for a type code, and ValidateItem combines
 * that result with name, e-mail and ringtone checks into a numeric Status. Clear resets an entry
 * to a blank telephone entry while optionally keeping the validity flag of IDs 48 to 51. Clone
 * copies an entry, and ToXML writes it as an item element.
 */
using CalraVia.Core.Validation;
using System.Text;

namespace calravia.TiPABX.LogicalParameter.Model
{
	/// <summary>
	/// Definisce un elemento della rubrica.
	/// Esso è costituito da
	/// - un progressivo
	/// - un tipo che può assumere i valori: 
	///   - 0 = Telefono
	///   - 1 = VCT
	///   - 2 = PE
	/// - un nome
	/// - un numero
	/// - un'indicazione di validità dell'elemento
	/// </summary>
	public class RubricaItem
	{
        #region Item Types

        /// <summary>
        /// Type codes stored in Type; IsValidNumber returns the same value as its failure code,
        /// which is why the invalidNumber constants below carry matching numbers.
        /// </summary>
        public const int AddressBookItemType_Tel   = 0;
		public const int AddressBookItemType_Vct   = 1;
		public const int AddressBookItemType_PE    = 2;
        public const int AddressBookItemType_Flat  = 3;
        public const int AddressBookItemType_BCA   = 4;
        public const int AddressBookItemType_PEMP  = 5;
        public const int AddressBookItemType_Centr = 6;

        #endregion

        #region Item Status Constants

        /// <summary>
        /// ValidateItem adds these values together, and only 0 means no problem was found; a sum
        /// such as 6 (2+2+2 or 3+3) cannot be traced back to one set of causes.
        /// </summary>
        public const int AddressBookItemStatus_Valid = 0;
		public const int AddressBookItemStatus_EmptyValue = 2;
		public const int AddressBookItemStatus_InvalidValue = 3;

        #endregion

        #region Number specification

        public const int validNumber = -1;
		public const int invalidNumber_Tel = 0;
		public const int invalidNumber_Vct = 1;
		public const int invalidNumber_PE = 2;
        public const int invalidNumber_Flat = 3;
        public const int invalidNumber_BCA = 4;
        public const int invalidNumber_PEMP = 5;
        public const int invalidNumber_Centr = 6;

        #endregion

        #region Public attribute values

        public const int AddressBookItemPublic_No = 0;
		public const int AddressBookItemPublic_Yes = 1;

        #endregion

        #region Static and not-static members

        /// <summary>
        /// -1 = number is valid
        ///  0 = Tel - invalid number characters ('0' .. '9', '*', '#', 'R')
        ///  1 = Vct - outside the range (0 .. 3999)
        ///  2 = PE - outside the range (0 .. 80)
        ///  3 = Flat - outside the range (0 .. 3999)
        /// 
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="Number"></param>
        /// <returns></returns>

        public static int IsValidNumber(int Type, string Number)
		{
			// Returns -1 when Number suits Type, otherwise the type code itself; for example, Type
			// 1 with "4000" falls outside 0..3999 and returns 1. Type 4, and any type code without
			// a case, is accepted without looking at Number.
			int n;
			switch(Type)
			{
				case AddressBookItemType_Tel:
					// Tel numbers may use only digits, '*', '#' and uppercase 'R'. An empty string
					// passes, and Number must not be null here because it is converted to a char
					// array.
					char[] chars=Number.ToCharArray();
					for(int k=0; k<chars.Length; k++)
					{
						if (! ((chars[k]=='0')||(chars[k]=='1')||(chars[k]=='2')||(chars[k]=='3')||(chars[k]=='4')||
							(chars[k]=='5')||(chars[k]=='6')||(chars[k]=='7')||(chars[k]=='8')||(chars[k]=='9')||
							(chars[k]=='*')||(chars[k]=='#')||(chars[k]=='R')))
							return AddressBookItemType_Tel;
					}
					return RubricaItem.validNumber;
				case AddressBookItemType_Vct:
					// TryParse rejects non-numeric text, null and values beyond int, so these fail
					// the same way as out-of-range numbers.
					if (int.TryParse(Number, out n)&&(n>=0)&&(n<=3999))
						return RubricaItem.validNumber;
					else
						return AddressBookItemType_Vct;
                case AddressBookItemType_Flat:
                    if (int.TryParse(Number, out n) && (n >= 0) && (n <= 3999))
                        return RubricaItem.validNumber;
                    else
                        return AddressBookItemType_Flat;
                // Type 5 uses the same 0..80 range as type 2, while type 6 below is limited to
                // 0..15.
                case AddressBookItemType_PEMP:
                    if (int.TryParse(Number, out n) && (n >= 0) && (n <= 80))
                        return RubricaItem.validNumber;
                    else
                        return AddressBookItemType_PEMP;
				case AddressBookItemType_PE:
					if (int.TryParse(Number, out n)&&(n>=0)&&(n<=80))
						return RubricaItem.validNumber;
					else
						return AddressBookItemType_PE;
                case AddressBookItemType_BCA:
                    return RubricaItem.validNumber;
                case AddressBookItemType_Centr:
                    if (int.TryParse(Number, out n) && (n >= 0) && (n <= 15))
                        return RubricaItem.validNumber;
                    else
                        return AddressBookItemType_Centr;
			}
			return RubricaItem.validNumber;
		}

        #endregion

        #region Properties

        public int ID { get; set; }
		public int Type { get; set; }
		public string Nome { get; set; }
		public string Numero { get; set; }
        public string EMail { get; set; }
        public bool IsValid { get; set;} 
		public int Ringtone { get; set; } 
		public int UID { get; set; }
        public int Status { get; set; }
        public bool Selected { get; set; } 

        #endregion

        public RubricaItem() { }
		public RubricaItem(bool isValid,int id,int type,string nome,string numero,string email,int ringtone,int uid,int status)
		{
			IsValid=isValid;
			ID=id;
			Type=type;
			Nome=nome;
			Numero=numero;
            EMail=email;
            Ringtone=ringtone;
			UID=uid;
			Status=status;
		}

		/// <summary>
		/// Copies every property except Selected, which starts false on the clone.
		/// </summary>
		public RubricaItem Clone()
		{
            return new RubricaItem
            {
                IsValid = this.IsValid,
                ID = this.ID,
                Type = this.Type,
                Nome = this.Nome,
                Numero = this.Numero,
                EMail = this.EMail,
                Ringtone = this.Ringtone,
                UID = this.UID,
                Status = this.Status
            };
		}

		public void Clear(bool ClearDosaNumbersValidity)
		{
			// Because && binds tighter than ||, IsValid is cleared for every ID other than 48 to
			// 51, and for those four only when ClearDosaNumbersValidity is true; for example, ID
			// 49 with false keeps its IsValid.
			if(ID!=48&&ID!=49&&ID!=50&&ID!=51 || ((ID==48||ID==49||ID==50||ID==51)&&ClearDosaNumbersValidity!=false))	// Non è un numero speciale
				IsValid=false;
			// Leaves a blank telephone entry with ringtone 1, the lowest value ValidateItem
			// accepts, and UID equal to the entry's own ID.
			Type=AddressBookItemType_Tel;
			Nome=string.Empty;
			Numero=string.Empty;
			EMail=string.Empty;
			Ringtone=1;
			UID=ID;
			Status=AddressBookItemStatus_Valid;
		}

		public int IsValidNumber()
		{
			return IsValidNumber(Type,Numero);
		}

		public void ValidateItem()
		{
			// Status stays 0 when IsValid is false, so disabled entries are never reported as
			// faulty. When IsValid is true, Nome, Numero and EMail must be non-null, since each is
			// trimmed.
			int state=0;
			if (IsValid)
			{
				if(Nome.Trim().Equals(string.Empty))
					state+=AddressBookItemStatus_EmptyValue;

                if (Numero.Trim().Equals(string.Empty))
                {
                    state += AddressBookItemStatus_EmptyValue;
                }
                else
                {
                    // Se il tipo=Tel (0) allora il numero deve essere al massimo di 24 caratteri
                    if (Type == AddressBookItemType_Tel && Numero.Trim().Length > 24)
                    {
                        // An over-long Tel number is counted with the empty-value code 2 rather
                        // than 3 and skips the character check; for example, name "A", a 25-digit
                        // number and ringtone 1 give Status 2.
                        state += AddressBookItemStatus_EmptyValue;
                    }
                    else
                    {
                        int tmp = IsValidNumber();
                        // A result of 0 or more is a type code signalling failure, because success
                        // is -1.
                        if (tmp >= 0)
                            state += AddressBookItemStatus_InvalidValue;
                    }
                }

                // E-mail is optional: an empty value adds nothing, and otherwise a failed format
                // check adds 3.
                if (!EMail.Trim().Equals(string.Empty)&& Validator.CheckEmail(EMail.Trim())==false)
					state+=AddressBookItemStatus_InvalidValue;
				// Ringtone must be 1..15; for example, an empty name (2) plus ringtone 0 (3) gives
				// Status 5.
				if(Ringtone<1 || Ringtone>15)
					state+=AddressBookItemStatus_InvalidValue;
			}
			Status=state;
		}

		/// <summary>
		/// Text values are XML-escaped, so characters such as '&lt;' or '&amp;' in
		/// a name or number are written as entities.
		/// </summary>
		public string ToXML(int indent)
		{
			// Writes one item element with its children at indent+2 and IsValid as 1 or 0; Status
			// and Selected are not written.
			StringBuilder builder=new StringBuilder();
            builder.AppendLine(StrUt.Indent(indent + 0) + "<item>");
			builder.AppendLine(StrUt.Indent(indent+2)+"<is_valid>"+(IsValid?1:0).ToString()+"</is_valid>");
			builder.AppendLine(StrUt.Indent(indent+2)+"<ID>"+ID.ToString()+"</ID>");
			builder.AppendLine(StrUt.Indent(indent+2)+"<type>"+Type.ToString()+"</type>");
			builder.AppendLine(StrUt.Indent(indent+2)+"<nome>"+System.Security.SecurityElement.Escape(Nome)+"</nome>");
			builder.AppendLine(StrUt.Indent(indent+2)+"<numero>"+System.Security.SecurityElement.Escape(Numero)+"</numero>");
			builder.AppendLine(StrUt.Indent(indent+2)+"<email>"+System.Security.SecurityElement.Escape(EMail)+"</email>");
            builder.AppendLine(StrUt.Indent(indent + 2) + "<ringtone>" + Ringtone.ToString() + "</ringtone>");
            builder.AppendLine(StrUt.Indent(indent+2)+"<UID>"+UID.ToString()+"</UID>");
            builder.AppendLine(StrUt.Indent(indent + 0) + "</item>");
            return builder.ToString();
		}
	}
}
