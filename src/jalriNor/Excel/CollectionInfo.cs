/*
 * An ORM row keyed by id that pairs an item id, count and icon with four collection entries, each
 * a name and a count.
 */
using UnityEngine;
using jalriNor.Datas.Sqlites.Orm;

namespace jalriNor.Excel
{
	[System.Serializable]
	public class CollectionInfo : IDataItem<string>
	{
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(IsPrimaryKey=true)]
		public string id;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string item_id;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public int item_count;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string item_icon;
		/// <summary>
		/// The four collection slots are fixed paired fields rather than a list, so adding a slot
		/// means adding another name and count column.
		/// </summary>
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string collection_01;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public int collection_01_count;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string collection_02;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public int collection_02_count;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string collection_03;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public int collection_03_count;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string collection_04;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public int collection_04_count;
		
		/// <summary>
		/// Equality is by id alone, whatever the item and collection values.
		/// </summary>
		public override bool Equals(object obj)
		{
			return id.Equals(((CollectionInfo)obj).id);
		}
		
		/// <summary>
		/// Ignore keeps DataId out of the columns; it simply reads and writes id.
		/// </summary>
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column( Ignore = true )]
		public virtual string DataId
		{
			get{ return this.id;}
			set{this.id= value;}
		}
	}

}
