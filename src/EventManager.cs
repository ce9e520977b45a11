using System;

/// <summary>
/// Plain class singleton holding the game's events. They are fields, not events, because other
/// classes invoke them.
/// </summary>
public class EventManager {
    private static EventManager instance;

    public static EventManager Instance {
        get {
            if (instance == null)
                instance = new EventManager();
            return instance;
        }
    }

    public Action ChangeMoney;
    public Action ChangeTalkId;
    public Action TalkEvent;
    public Action TalkOverEvent;
    public Action RefreshTea;
}
