/*
 * A timed event row whose window starts at the parsed time_start and lasts time hours. Its goal is
 * a boolean expression parsed lazily from condition and cached in gcbe. The availability, expiry
 * and label methods each parse time_start afresh and treat an unparseable value as not available,
 * not expired or an empty label. Progress shows the stored int under the expression's first
 * context key against its second value. Reward grants only while the held count is below
 * reward_count.
 */
using UnityEngine;
using jalriNor.Datas.Sqlites.Orm;
using jalriNor.Cs;

namespace jalriNor.Excel
{
	[System.Serializable]
	public class EventInfo : IDataItem<string>
	{
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(IsPrimaryKey=true)]
		public string ID;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string name;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string description;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string icon;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public int event_type;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string event_group;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string event_params;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string time_start;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public int time;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string condition;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string reward_id;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public int reward_count;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column( Ignore = true )]
		public GameContextBoolExpression gcbe;

		public override bool Equals(object obj)
		{
			return ID.Equals(((EventInfo)obj).ID);
		}
		
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column( Ignore = true )]
		public virtual string DataId
		{
			get{ return this.ID;}
			set{this.ID= value;}
		}

		/// <summary>
		/// Parses condition on first use and returns the expression's first context key.
		/// </summary>
		public string GetConditionKey()
		{
			if(gcbe == null)
			{
				gcbe = GameContextBoolExpression.Get(condition);
			}

			return gcbe.gameContextKeys[0];
		}

		public bool IsDone()
		{
			if(gcbe == null)
			{
				gcbe = GameContextBoolExpression.Get(condition);
			}
			return gcbe.Value();
		}

        public bool IsAvailable()
        {
            return IsAvailable(Singleton<FestivalManager>.Instance.serverNow);
        }

        /// <summary>
        /// The event is open strictly after the start and strictly before start plus time hours.
        /// Example: start at 10:00 with time 48; two days later at 10:00 exactly 48 hours have
        /// passed, which is not under 48, so it is closed.
        /// </summary>
        public bool IsAvailable(System.DateTime now)
		{
            System.DateTime time_start_temp = new System.DateTime();
            if (System.DateTime.TryParse(time_start, out time_start_temp))
            {
                System.TimeSpan passed = now - time_start_temp;
                if (passed.TotalSeconds > 0 && passed.TotalHours < time)
                {
                    return true;
                }
            }
            return false;
        }

		public string GetProgressStr()
		{
			if(gcbe == null)
			{
				gcbe = GameContextBoolExpression.Get(condition);
			}
			var key = gcbe.gameContextKeys[0];
			// values[1] must parse as an int or int.Parse throws; the result is wrapped in bracket
			// markup for the label.
			var max = int.Parse(gcbe.values[1]);
			return string.Format("[decf9d]({0}/{1})[-]",Singleton<GameContext>.Instance.GetKvPref<int>(key),max);
		}

		/// <summary>
		/// Counts as rewarded once the held count of reward_id reaches reward_count, so the same
		/// item held in that quantity from elsewhere also counts.
		/// </summary>
		public bool IsRewarded()
		{
			return GameData.Instance.GetItemInfo(reward_id).count >= reward_count;
		}

		/// <summary>
		/// Grants only when not yet rewarded. Either way, it returns a display item carrying the
		/// event's reward_count.
		/// </summary>
		public ItemInfo Reward()
		{
			if(!IsRewarded())
			GameData.Instance.UpdateItemInfo(reward_id,reward_count,true);
			return new ItemInfo(){icon = GameData.Instance.GetItemInfo(reward_id).icon, ID = reward_id,name = GameData.Instance.GetItemInfo(reward_id).name,count = reward_count};
		}

		/// <summary>
		/// Expired only when strictly past start plus time hours. At exactly that mark, the event
		/// is neither available nor expired.
		/// </summary>
		public bool IsExpired(System.DateTime now)
		{
            System.DateTime time_start_temp = new System.DateTime();
            if (System.DateTime.TryParse(time_start, out time_start_temp))
            {
                System.TimeSpan passed = now - time_start_temp;
                if (passed.TotalHours > time)
                {
                    return true;
                }
			}
			return false;
		}

		public string GetStartStr()
		{
			System.DateTime time_start_temp = new System.DateTime();
			if (System.DateTime.TryParse(time_start, out time_start_temp))
			{
				return string.Format("[1F2C61]Start Time[-]: {0}",time_start_temp.ToString("MMM.dd"));
			}
			return string.Empty;
		}

		public string GetDeadlineStr()
		{
			System.DateTime time_start_temp = new System.DateTime();
			if (System.DateTime.TryParse(time_start, out time_start_temp))
			{
				// The deadline is the start plus time hours, formatted as an abbreviated month and
				// day.
				return string.Format("[1F2C61]Deadline[-]: {0}",time_start_temp.AddHours(time).ToString("MMM.dd"));
			}
			return string.Empty;
		}
	}
}
