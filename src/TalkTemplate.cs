/// <summary>
/// One dialogue row; DataManager.GetTalkByTalk gathers all rows that share a talk value.
/// </summary>
public class TalkTemplate
{
	[ColumnMapping("id")]
	public int id;
	[ColumnMapping("talk")]
	public int talk;
	[ColumnMapping("role")]
	public int role;
	[ColumnMapping("content")]
	public string content;
	[ColumnMapping("end")]
	public int end;
}
