/*
 * An ORM row keyed by ID that holds one string value for each of hat, inner and outer clothes,
 * inner and outer pants, shoes, beard, hair, hand, head, accessory, item and prop.
 */
using UnityEngine;
using jalriNor.Datas.Sqlites.Orm;

namespace jalriNor.Excel
{
	[System.Serializable]
	public class CharacterInfo : IDataItem<string>
	{
		/// <summary>
		/// ID is the primary key, and every other mapped field is marked Upgrade.
		/// </summary>
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(IsPrimaryKey=true)]
		public string ID;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string hat;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string clothes_in;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string clothes_out;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string pants_in;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string pants_out;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string shoes;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string beard;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string hair;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string hand;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string head;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string accessory;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string item;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string prop;

		/// <summary>
		/// Equality compares ID only, so two rows with the same ID but different part values count
		/// as equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return ID.Equals(((CharacterInfo)obj).ID);
		}

		/// <summary>
		/// DataId maps the IDataItem key onto the upper-case ID field, so setting it changes the
		/// row's primary key value.
		/// </summary>
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column( Ignore = true )]
		public virtual string DataId
		{
			get{ return this.ID;}
			set{this.ID = value;}
		}
	}

}
