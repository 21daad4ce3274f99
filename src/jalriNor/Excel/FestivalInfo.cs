/*
 * A festival row that groups events and packages through id strings. Its countdown runs to the end
 * of the last event GameData returns for it.
 */
using UnityEngine;
using jalriNor.Datas.Sqlites.Orm;
using jalriNor.Cs;

namespace jalriNor.Excel
{
	[System.Serializable]
	public class FestivalInfo : IDataItem<string>
	{
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(IsPrimaryKey=true)]
		public string ID;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string name;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string description;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string icon1;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string icon2;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string event_ids;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string package_ids;

		public override bool Equals(object obj)
		{
			return ID.Equals(((FestivalInfo)obj).ID);
		}
		
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column( Ignore = true )]
		public virtual string DataId
		{
			get{ return this.ID;}
			set{this.ID= value;}
		}

		public string GetTimeStr()
		{
			var events = GameData.Instance.GetEventInfos(this);
			// The list must be non-empty. Its last element, in whatever order GameData returns,
			// sets the end time.
			var lastEvent = events[events.Count-1];
			// The end is time_start plus time hours, compared with the current UTC time; Parse
			// throws on a malformed start.
			var ts = (System.DateTime.Parse(lastEvent.time_start).AddHours(lastEvent.time) - System.DateTime.UtcNow);
			// Rebuilding the span drops milliseconds. Example: 2 days 3 hours left shows 2 DAYS
			// LEFT, while 5 hours 4 minutes shows 05:04:00.
			ts = new System.TimeSpan (ts.Days,ts.Hours,ts.Minutes,ts.Seconds);
            if (ts.Days > 0)
                return string.Format("{0} DAYS LEFT", ts.Days);
            else
                return ts.ToString();
		}
	}
}
