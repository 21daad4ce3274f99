/*
 * Flags on an ORM field or property; ItemInfo sets IsPrimaryKey, Upgrade and Ignore with it.
 */
using System;

namespace jalriNor.Datas.Sqlites.Orm.Attributes
{
	/// <summary>
	/// 数据表的列
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class Column : Attribute
	{
		public bool IsPrimaryKey;
		public bool Upgrade;
		public bool Ignore;
	}
}
