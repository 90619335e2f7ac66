/*
 * Carries event data as an integer key, a contact type, a string and a key of any type. Each is a
 * plain get/set with no checks, and the integers start at 0.
 */
using System;

namespace LANTERIX.Events
{
	public class LANTERIXEventArgs : EventArgs
	{
		int _key = 0;
		int _ct = 0;
		string _stringValue;
		object _objkey = null;
		public LANTERIXEventArgs()
		{
		}

		public int LANTERIXKey {
			get {
				return _key;
			} 
			set {
				_key = value;
			}
		}
		public int LANTERIXContactType {
			get {
				return _ct;
			} 
			set {
				_ct = value;
			}
		}
		public string LANTERIXString {
			get {
				return _stringValue;
			}
			set {
				_stringValue = value;
			}
		}
		public object LANTERIXKeyAnyType {
			get {
				return _objkey;
			}
			set {
				_objkey = value;
			}
		}
	}
}
