/*
 * An achievement row mapped by the Sqlite ORM and keyed by id. Its completion is decided by a
 * boolean expression parsed from its condition text.
 */
using UnityEngine;
using jalriNor.Datas.Sqlites.Orm;
using jalriNor.Cs;

namespace jalriNor.Excel
{
	[System.Serializable]
	public class AchievementInfo : IDataItem<string>
	{
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(IsPrimaryKey=true)]
		public string id;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string group_id;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string name;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string description;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string condition;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string reward_id;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public int reward_count;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public bool isComplete;
		public bool is_rewarded;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column( Ignore = true )]
		public GameContextBoolExpression expression;

		public override bool Equals(object obj)
		{
			return id.Equals(((AchievementInfo)obj).id);
		}

		[jalriNor.Datas.Sqlites.Orm.Attributes.Column( Ignore = true )]
		public virtual string DataId
		{
			get{ return this.id;}
			set{this.id = value;}
		}

		/// <summary>
		/// Any exception from parsing condition is swallowed, leaving expression as it was, which
		/// is null if no earlier parse succeeded.
		/// </summary>
		public void Init()
		{
			try{
				expression = GameContextBoolExpression.Get( condition);
			}catch(System.Exception)
			{
			}
		}

		/// <summary>
		/// A null expression, from Init not yet called or a failed parse, counts as not done;
		/// otherwise the expression's Value decides.
		/// </summary>
		public bool IsDone()
		{
			return expression==null?false:expression.Value();
		}
	}

}
