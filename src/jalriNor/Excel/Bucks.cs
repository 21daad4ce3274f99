/*
 * An ORM row keyed by id holding a price string, a count, an icon, an ad-free flag and vip points.
 */
using UnityEngine;
using jalriNor.Datas.Sqlites.Orm;

namespace jalriNor.Excel
{
	[System.Serializable]
	public class Bucks : IDataItem<string>
	{
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(IsPrimaryKey=true)]
		public string id;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string price_dollars;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public int count;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string icon;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public bool adfree;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public int vip_point;
		
		/// <summary>
		/// Two rows are equal when their ids match; the other fields are ignored.
		/// </summary>
		public override bool Equals(object obj)
		{
			return id.Equals(((Bucks)obj).id);
		}
		
		/// <summary>
		/// Ignore keeps DataId out of the mapped columns; it reads and writes id directly.
		/// </summary>
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column( Ignore = true )]
		public virtual string DataId
		{
			get{ return this.id;}
			set{this.id = value;}
		}
	}

}
