using System;
using System.Windows.Forms;

namespace Fenvitra.Notes {
  [Serializable]
  public class User {

    public string UserName { get; set; }

    public string Password {
      get {
        try {
          // Any exception thrown while decrypting is swallowed, and the getter returns an empty
          // string instead.
          return Marking.DecryptString(password, Marking.LICENSESTRING);
        } 
        catch {
          return "";
        }
      }
      set { 
        password = value; 
        // The field only ever holds the encrypted form, which the getter reverses with the same
        // key string.
        password = Marking.EncryptString(password, Marking.LICENSESTRING);
      }
    } private string password = "";

    public User(string userName, string password) {
      UserName = userName; 
      // Assigning through the property rather than the field makes the constructor's password get
      // stored encrypted too.
      Password = password;
    }

    public override string ToString() {
      return UserName;
    }

  }

}
