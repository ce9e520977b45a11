/// <summary>
/// One row of the buy table, mapped column by column from CSV and keyed by id in DataTable.
/// </summary>
public class BuyTemplate
{
	[ColumnMapping("id")]
	public int id;
	[ColumnMapping("role1")]
	public int role1;
	[ColumnMapping("role2")]
	public int role2;
	[ColumnMapping("role3")]
	public int role3;
	[ColumnMapping("talk1")]
	public int talk1;
	[ColumnMapping("talk2")]
	public int talk2;
	[ColumnMapping("talk3")]
	public int talk3;
}
