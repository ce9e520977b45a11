/// <summary>
/// One row of the level table, keyed by id in DataTable; DataManager.GroupLevel groups levels by
/// the story field.
/// </summary>
public class LevelTemplate
{
    [ColumnMapping("id")]
    public int id;
    [ColumnMapping("nextId")]
    public int nextId;
    [ColumnMapping("story")]
    public int story;
    [ColumnMapping("prefab")]
    public string prefab;
    [ColumnMapping("title")]
    public string title;
    [ColumnMapping("result")]
    public string result;
    [ColumnMapping("hint")]
    public string hint;
}
