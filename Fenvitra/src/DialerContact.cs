using System;

namespace Fenvitra
{
    /// <summary>
    /// There is no parameterless constructor, and formatter deserialization does not need one.
    /// </summary>
    [Serializable]
    public class DialerContact
    {
        // the name of the contact
        string name = "";
        // the name of the contact
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        // the country code of the contact
        string countryCode = "";
        // the country code of the contact
        public string CountryCode
        {
            get { return countryCode; }
            set { countryCode = value; }
        }

        // the area code of the contact
        string areaCode = "";
        // the area code of the contact
        public string AreaCode
        {
            get { return areaCode; }
            set { areaCode = value; }
        }

        // the phone number of the contact
        string phoneNumber = "";
        // the phone number of the contact
        public string PhoneNumber
        {
            get { return phoneNumber; }
            set { phoneNumber = value; }
        }

        // the comment for a contact - e.g. if it is a mobile phone
        string comment = "";
        // the comment for a contact - e.g. if it is a mobile phone
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        // construction with parameters
        public DialerContact(string name, string phonenumber)
        {
            // Country code, area code and comment stay empty. Numbers are kept as text so leading
            // zeros survive: area code "08" stays "08" where an int would give 8.
            this.name = name;
            phoneNumber = phonenumber;
        }
    }
}
