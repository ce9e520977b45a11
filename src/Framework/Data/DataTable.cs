/*
 * Holds every game table as static data, loaded from CSV text assets under Resources/Data.
 * LoadTextAsset treats the six tables (tea, story, level, role, buy, talk) the same way. It loads
 * the asset, parses it with CsvImporter into the array field, then indexes each row by id in the
 * matching dictionary. DataManager calls it the first time its Instance is read and reads these
 * fields afterward.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework.Data
{
    public class DataTable
    {
        /// <summary>
        /// Each table pairs an asset name with a parsed array, kept in file order, and an id-keyed
        /// dictionary built from that array.
        /// </summary>
        private static string teaName = "tea";
        public static TeaTemplate[] _tea;
        public static Dictionary<int, TeaTemplate> tea = new Dictionary<int, TeaTemplate>();

        private static string storyName = "story";
        public static StoryTemplate[] _story;
        public static Dictionary<int, StoryTemplate> story = new Dictionary<int, StoryTemplate>();

        private static string levelName = "level";
        public static LevelTemplate[] _level;
        public static Dictionary<int, LevelTemplate> level = new Dictionary<int, LevelTemplate>();

        private static string roleName = "role";
        public static RoleTemplate[] _role;
        public static Dictionary<int, RoleTemplate> role = new Dictionary<int, RoleTemplate>();

        private static string buyName = "buy";
        public static BuyTemplate[] _buy;
        public static Dictionary<int, BuyTemplate> buy = new Dictionary<int, BuyTemplate>();

        private static string talkName = "talk";
        public static TalkTemplate[] _talk;
        public static Dictionary<int, TalkTemplate> talk = new Dictionary<int, TalkTemplate>();


        /// <summary>
        /// Calling this again reparses each asset and reassigns the arrays, but the ContainsKey
        /// checks skip ids already indexed, so the dictionaries keep the rows from the first load.
        /// </summary>
        public static void LoadTextAsset()
        {
            TextAsset teaAsset = (TextAsset)Resources.Load("Data/" + teaName, typeof(TextAsset));
            // A missing asset only logs an error and leaves that table's array null and its
            // dictionary empty; the other tables still load.
            if (teaAsset != null)
            {
                _tea = CsvImporter.Parser<TeaTemplate>(teaAsset.bytes);
                foreach (var item in _tea)
                {
                    // With duplicate ids the first row wins; later rows stay in _tea but cannot be
                    // reached by id.
                    if (!tea.ContainsKey(item.id))
                    {
                        tea.Add(item.id, item);
                    }
                }
            }
            else
            {
                Debug.LogError("chapterAsset为空");
            }

            TextAsset chapterAsset = (TextAsset)Resources.Load("Data/" + storyName, typeof(TextAsset));
            if (chapterAsset != null)
            {
                _story = CsvImporter.Parser<StoryTemplate>(chapterAsset.bytes);
                foreach (var item in _story)
                {
                    if (!story.ContainsKey(item.id))
                    {
                        story.Add(item.id, item);
                    }
                }
            }
            else
            {
                Debug.LogError("chapterAsset为空");
            }

            TextAsset levelAsset = (TextAsset)Resources.Load("Data/" + levelName, typeof(TextAsset));
            if (levelAsset != null)
            {
                // Level rows feed DataManager.GroupLevel, which buckets them by story.
                _level = CsvImporter.Parser<LevelTemplate>(levelAsset.bytes);
                foreach (var item in _level)
                {
                    if (!level.ContainsKey(item.id))
                    {
                        level.Add(item.id, item);
                    }
                }
            }
            else
            {
                Debug.LogError("chapterAsset为空");
            }

            TextAsset roleAsset = (TextAsset)Resources.Load("Data/" + roleName, typeof(TextAsset));
            if (roleAsset != null)
            {
                _role = CsvImporter.Parser<RoleTemplate>(roleAsset.bytes);
                foreach (var item in _role)
                {
                    if (!role.ContainsKey(item.id))
                    {
                        role.Add(item.id, item);
                    }
                }
            }
            else
            {
                Debug.LogError("chapterAsset为空");
            }

            TextAsset buyAsset = (TextAsset)Resources.Load("Data/" + buyName, typeof(TextAsset));
            if (buyAsset != null)
            {
                // DataManager.GetBuyData returns this array rather than the dictionary, so rows
                // skipped below as duplicate ids still appear there.
                _buy = CsvImporter.Parser<BuyTemplate>(buyAsset.bytes);
                foreach (var item in _buy)
                {
                    if (!buy.ContainsKey(item.id))
                    {
                        buy.Add(item.id, item);
                    }
                }
            }
            else
            {
                Debug.LogError("chapterAsset为空");
            }


            TextAsset talkAsset = (TextAsset)Resources.Load("Data/" + talkName, typeof(TextAsset));
            if (talkAsset != null)
            {
                // DataManager.GetTalkByTalk looks rows up by their talk field, so many rows may
                // share one talk value; the id key here only removes duplicate ids.
                _talk = CsvImporter.Parser<TalkTemplate>(talkAsset.bytes);
                foreach (var item in _talk)
                {
                    if (!talk.ContainsKey(item.id))
                    {
                        talk.Add(item.id, item);
                    }
                }
            }
            else
            {
                Debug.LogError("chapterAsset为空");
            }
        }
    }
}
