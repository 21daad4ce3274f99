/*
 * A daily challenge row that measures progress as the growth of an integer game-context value,
 * stored under target_key, since the last Reset. Reset records that value as a baseline in
 * init_value and clears is_rewarded. IsDone then compares the gain against target_value.
 */
using UnityEngine;
using jalriNor.Datas.Sqlites.Orm;
using jalriNor.Cs;

namespace jalriNor.Excel
{
	[System.Serializable]
	public class DailyChallengeInfo : IDataItem<string>
	{
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(IsPrimaryKey=true)]
		public string id;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public int group_id;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string name;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string description;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string icon;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string target_key;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public int target_value;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string target_type;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string reward_id;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public int reward_count;

		public int init_value;

        public bool is_rewarded;

		public override bool Equals(object obj)
		{
			return id.Equals(((DailyChallengeInfo)obj).id);
		}

		[jalriNor.Datas.Sqlites.Orm.Attributes.Column( Ignore = true )]
		public virtual string DataId
		{
			get{ return this.id;}
			set{this.id= value;}
		}

		public void Init()
		{

		}

        public void Reset()
        {
            is_rewarded = false;
            init_value = Singleton<GameContext>.Instance.GetKvPref<int>(target_key);
        }
		
		public bool IsDone()
		{
			// Example: baseline 40, current 55 and target 15 give 55 - 40 = 15, which is at least
			// 15, so the challenge is done. While init_value is still 0, the whole stored value
			// counts toward the target.
			return target_value<=Singleton<GameContext>.Instance.GetKvPref<int>(target_key) - init_value;
		}
	}
}
