/// <summary>
/// One row of the tea table, keyed by id in DataTable. The last three fields carry no
/// ColumnMapping, so they are not tied to any CSV column.
/// </summary>
public class TeaTemplate
{
	[ColumnMapping("id")]
	public int id;
	[ColumnMapping("type")]
	public int type;
	[ColumnMapping("name")]
	public string name;
	[ColumnMapping("level")]
	public int level;
	[ColumnMapping("cost")]
	public int cost;
	[ColumnMapping("price")]
	public int price;
	[ColumnMapping("icon")]
	public string icon;
	[ColumnMapping("condition")]
	public int condition;
	[ColumnMapping("upGrade")]
	public int upGrade;
    public int curGrade;
    public int curBuyNum;
    public bool isCanBuy;
}
