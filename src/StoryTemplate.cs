/// <summary>
/// One row of the story table, keyed by id and returned whole by DataManager.GetStoryData.
/// </summary>
public class StoryTemplate
{
	[ColumnMapping("id")]
	public int id;
	[ColumnMapping("levelNum")]
	public int levelNum;
	[ColumnMapping("name")]
	public string name;
	[ColumnMapping("title")]
	public string title;
	[ColumnMapping("content")]
	public string content;
}
