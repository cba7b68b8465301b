/*
 * Keeps an ordered list of LantaroSettings records and stores it in a file with BinaryFormatter.
 * SaveSettings writes the whole ArrayList, and LoadSettings replaces it with what it reads, using
 * a binder that limits which types the file may name. Count, GetSettings and GetSetting all read
 * this one list, so their results change after a load.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Fenvitra.Lantaro {
    /// <summary>
    /// this class stores tabpage name, name of an object and value of settings
    /// </summary>
    [Serializable()]
    public class LantaroSettings {
        public string tabPage;
        public string name;
        public object value;
    }

    /// <summary>
    /// This class deals with a list of LantaroSettings
    /// </summary>
    [Serializable()]
    public class LantaroSettingsList {

        public int Count {
            get {
                return settings.Count;
            }
        }
        
        private ArrayList settings = new ArrayList();

        private sealed class SettingsBinder : SerializationBinder {
            public override Type BindToType(string assemblyName, string typeName) {
                // Passing false makes an unknown type give null rather than throw, and that null
                // is then rejected below.
                Type t = Type.GetType(typeName + ", " + assemblyName, false);
                Type e = t;
                while (e != null && e.IsArray) e = e.GetElementType();
                // Arrays are judged by their innermost element type, so int[][] is checked as int;
                // everything outside this list stops the load.
                if (e == null || !(e.IsPrimitive || e.IsEnum || e == typeof(string) || e == typeof(decimal)
                    || e == typeof(DateTime) || e == typeof(TimeSpan) || e == typeof(object)
                    || e == typeof(ArrayList) || e.Assembly == typeof(LantaroSettings).Assembly
                    || e.Assembly == typeof(System.Drawing.Color).Assembly))
                    throw new SerializationException("Unexpected type in settings file: " + typeName);
                return t;
            }
        }

        public LantaroSettingsList() {
        }

        public LantaroSettingsList(ArrayList settings) {
            // Keeps the caller's list itself, so later changes by either side are shared.
            this.settings = settings;
        }

        ///<summary>
        ///Returns all the data in settings
        ///</summary>
        public ArrayList GetSettings() {
            // Returns the live list rather than a copy.
            return settings;
        }

        ///<summary>
        ///Returns one setting on a given position
        ///</summary>
        public LantaroSettings GetSetting(int index) {
            // An index out of range gives null, so with Count 3, index 3 returns null.
            if (index < 0 || index >= settings.Count) return null;
            return (LantaroSettings)settings[index];
        }

        ///<summary>
        ///Saves settings to file
        ///</summary>
        public void SaveSettings(string filename) {
            FileStream fs = null;
            try {
                // FileMode.Create empties an existing file before writing.
                fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, settings);
            }
            catch (Exception exx) {
                throw exx;
            }
            finally {
                // Closes the stream even when writing fails, which can leave a partly written
                // file.
                if (fs != null)
                    fs.Close();
            }
        }

        ///<summary>
        ///Loads settings
        ///</summary>
        public void LoadSettings(string filename) {
            // A missing file leaves the current list as it was.
            if (!File.Exists(filename)) return;
            FileStream fs = null;
            try {
                fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new SettingsBinder();
                // The list is replaced only when reading and the cast to ArrayList both succeed.
                settings = (ArrayList)bf.Deserialize(fs);
            }
            catch (Exception exx) {
                throw exx;
            }
            finally {
                if (fs != null)
                    fs.Close();
            }
        }
    }
}
