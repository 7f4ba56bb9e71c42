/*
 * Serializable record of one process, built in a single constructor call, holding its pid, uid,
 * name, package name and type.
 */
using System;

namespace Utility.Model
{
	[Serializable]
	public class ProcessDetailsModel
	{
		private int _pid;

		private string _uid;

		private string _name;

		private string _packageName;

		private string _type;

		public int pid
		{
			get => _pid;
            set => _pid = value;
        }

		public string uid
		{
			get => _uid;
            set => _uid = value;
        }

		public string name
		{
			get => _name;
            set => _name = value;
        }

		public string packageName
		{
			get => _packageName;
            set => _packageName = value;
        }

		public string type
		{
			get => _type;
            set => _type = value;
        }

		/// <summary>
		/// Arguments come in the order name, package name, type, pid, uid, unlike the property
		/// order. The parameter names hide the same-named fields, so each value is stored through
		/// its property.
		/// </summary>
		public ProcessDetailsModel(string _name, string _packageName, string _type, int _pid, string _uid)
		{
            pid = _pid;
            uid = _uid;
            name = _name;
            packageName = _packageName;
            type = _type;
		}
	}
}
