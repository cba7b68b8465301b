/*
 * Gives derived objects a list of named parameters that they add, read and write by name, and that
 * can be saved to or loaded from a file with BinaryFormatter. Name lookups ignore case and return
 * the first match. LoadParameters replaces the whole list with the deserialized one, and a binder
 * limits which types may be read back.
 */
using System;
using System.IO;
using System.Collections;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Fenvitra
{
	[Serializable()]
	public abstract class ProgramObject
	{
		/// <summary>
		/// Holds ObjectParameter entries in the order they were added. Duplicate names are not
		/// rejected, but lookups only ever reach the first of them.
		/// </summary>
		ArrayList parameters = new ArrayList();
		
		protected void AddParameter(ObjectParameter parameter)
		{
			parameters.Add(parameter);
		}

		protected ObjectParameter GetParameter(int index)
		{
			if (index < 0 || index >= parameters.Count) return null;
			else return (ObjectParameter)parameters[index];
		}

		protected ObjectParameter GetParameter(string name)
		{
			for(int a = 0 ; a < parameters.Count ; a++)
			{
				if (((ObjectParameter)parameters[a]).Name.ToLower() == name.ToLower())
				{
					return (ObjectParameter)parameters[a];
				}
			}
			return null;
		}

		protected void SetParameterValue(ObjectParameter parameter, object newValue)
		{
			int index = parameters.IndexOf(parameter);
			// An unknown name arrives here as null, which IndexOf does not find, so setting an
			// unknown parameter silently does nothing.
			if (index == -1) return;
			((ObjectParameter)parameters[index]).Value = newValue;
		}

		protected void SetParameterValue(string name, object newValue)
		{
			SetParameterValue(GetParameter(name), newValue);
		}

		protected object GetParameterValue(string name)
		{
			for(int a = 0 ; a < parameters.Count ; a++)
			{
				if (((ObjectParameter)parameters[a]).Name.ToLower() == name.ToLower())
				{
					return ((ObjectParameter)parameters[a]).Value;
				}
			}
			return null;
		}

		//	Sparar och laddar parametrarna för detta objekt.
		public void SaveParameters(string filename)
		{
			FileStream stream = null;

			try 
			{
				// FileMode.Create overwrites any existing file.
				stream = new FileStream(filename, FileMode.Create, FileAccess.Write);
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Serialize(stream, parameters);
			}
			catch(Exception e)
			{
				throw e;
			}
			finally
			{
				if (stream != null) stream.Close();
			}
		}

		protected void LoadParameters(string filename)
		{
			// A missing file leaves the current parameters, such as constructor defaults,
			// untouched.
			if (!File.Exists(filename)) return;

			FileStream stream = null;

			try 
			{
				stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
				BinaryFormatter formatter = new BinaryFormatter();
				// The binder resolves each type named in the stream and throws
				// SerializationException for any type outside its list.
				formatter.Binder = new ParameterBinder();
				parameters = (ArrayList)formatter.Deserialize(stream);
			}
			catch(Exception e)
			{
				throw e;
			}
			finally
			{
				if (stream != null) stream.Close();
			}
		}

		//	Begränsar vilka typer som får läsas in från parameterfilen.
		private sealed class ParameterBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type type = Type.GetType(typeName + ", " + assemblyName);
				if (type != null && IsAllowed(type)) return type;
				throw new SerializationException("Type not allowed: " + typeName);
			}

			private static bool IsAllowed(Type type)
			{
				// Arrays are judged by their element type, recursively, so int[][] passes but an
				// array of a type outside the list fails.
				if (type.IsArray) return IsAllowed(type.GetElementType());
				return type == typeof(ArrayList) || type == typeof(object) || type.IsPrimitive || type.IsEnum
					|| type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
					|| type == typeof(TimeSpan) || type.Assembly == typeof(ProgramObject).Assembly;
			}
		}
	}
}
