using UnityEngine;
using jalriNor.Datas.Sqlites.Orm;

namespace jalriNor.Excel
{
	/// <summary>
	/// Item row keyed by ID; count is how many the player holds.
	/// </summary>
	[System.Serializable]
	public class ItemInfo : IDataItem<string>
	{
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(IsPrimaryKey=true)]
		public string ID;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string name;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string icon;
		public int count;

		public override bool Equals(object obj)
		{
			return ID.Equals(((ItemInfo)obj).ID);
		}

		[jalriNor.Datas.Sqlites.Orm.Attributes.Column( Ignore = true )]
		public virtual string DataId
		{
			get{ return this.ID;}
			set{this.ID= value;}
		}
	}
}
