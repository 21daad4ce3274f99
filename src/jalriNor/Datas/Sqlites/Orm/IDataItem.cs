namespace jalriNor.Datas.Sqlites.Orm
{
	/// <summary>
	/// 数据表的一行，DataId为主键
	/// </summary>
	public interface IDataItem<TKey>
	{
		TKey DataId { get; set; }
	}
}
