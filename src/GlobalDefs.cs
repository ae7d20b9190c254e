/*
 * Defines two attributes that can only be placed on properties: one stores a display name and
 * description, the other an alias. Both just keep their constructor arguments for read-only
 * access.
 */
using System;

namespace NetworkConfigGUI
{
	[AttributeUsage(AttributeTargets.Property)]
	public class TUIDataAttribute : Attribute
	{
		private string m_name = "";
		private string m_description = "";

		public TUIDataAttribute(string name, string description)
		{
			m_name = name;
			m_description = description;
		}

		public string Name
		{
			get { return m_name; }
		}

		public string Description
		{
			get { return m_description; }
		}
	}
	
	[AttributeUsage(AttributeTargets.Property)]
	public class TUIAliasAttribute : Attribute
	{
		protected string m_Alias = "";

		public TUIAliasAttribute(string alias)
		{
			m_Alias = alias;
		}

		public string Alias
		{
			get { return m_Alias; }
		}
	}
}
