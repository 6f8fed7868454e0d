/*
 * Identifies a document group by its name. Ordering uses string.CompareTo, which is
 * culture-sensitive, while equality is an exact string match.
 */
using System;

namespace WelraNia.UI.Common.BatchViewer
{
	public class GroupId : IComparable<GroupId>, IEquatable<GroupId>
	{
		private readonly string m_docName;

		public string DocName
		{
			get { return m_docName; }
		}

		public GroupId(string docName)
		{
			m_docName = docName;
		}

		public int CompareTo(GroupId other)
		{
			return m_docName.CompareTo(other.m_docName);
		}

		public bool Equals(GroupId other)
		{
			return m_docName == other.m_docName;
		}
	}
}
