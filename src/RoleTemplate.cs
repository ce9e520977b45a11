/// <summary>
/// One row of the role table, keyed by id in DataTable.
/// </summary>
public class RoleTemplate
{
	[ColumnMapping("id")]
	public int id;
	[ColumnMapping("name")]
	public string name;
	[ColumnMapping("icon")]
	public string icon;
    [ColumnMapping("index")]
    public int index;
}
