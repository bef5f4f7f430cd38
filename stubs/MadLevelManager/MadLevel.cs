// Stand-in for the level manager plug-in, outside code that is not here: the active configuration
// is read from src/MadLevelConfiguration.txt, and loading a level makes it current and loads its
// scene. Completed levels are kept in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace MadLevelManager
{
    public static class MadLevel
    {
        public enum Type
        {
            Level,
            Other
        }

        public static MadLevelConfiguration activeConfiguration = MadLevelConfiguration.Load();
        public static string arguments;
        public static string currentLevelName;
        public static string currentGroupName;

        // The game's configuration has no extensions.
        public static bool hasExtension => false;

        /// <summary>
        /// Always false in this stub. The plug-in answers from the current level's extension.
        /// </summary>
        public static bool CanContinue()
        {
            return false;
        }

        public static void Continue()
        {
            throw new InvalidOperationException("the current level has no extension");
        }

        public static void LoadLevelByName(string levelName)
        {
            var level = activeConfiguration.FindLevelByName(levelName);
            if (level == null)
                Debug.LogError("no level named " + levelName);
            else
                Load(level);
        }

        public static bool HasNextInGroup(Type levelType)
        {
            return NextInGroup(levelType) != null;
        }

        public static void LoadNextInGroup(Type levelType)
        {
            Load(NextInGroup(levelType));
        }

        static MadLevelConfiguration.Level NextInGroup(Type levelType)
        {
            var current = activeConfiguration.FindLevelByName(currentLevelName);
            return activeConfiguration.levels
                .Where(l => l.groupId == current.groupId && l.type == levelType && l.order > current.order)
                .OrderBy(l => l.order).FirstOrDefault();
        }

        static void Load(MadLevelConfiguration.Level level)
        {
            currentLevelName = level.name;
            currentGroupName = activeConfiguration.groups.First(g => g.id == level.groupId).name;
            arguments = level.arguments;
            Application.LoadLevel(level.scene);
        }
    }

    public class MadLevelConfiguration
    {
        public class Level
        {
            public string name;
            public MadLevel.Type type;
            public int groupId;
            public int order;
            public string arguments;
            public string scene;
        }

        public class Group
        {
            public int id;
            public string name;
        }

        public readonly List<Level> levels = new List<Level>();
        public readonly List<Group> groups = new List<Group>();

        // Each line: name, type, group, arguments and scene, separated by tabs, in order.
        public static MadLevelConfiguration Load()
        {
            var configuration = new MadLevelConfiguration();
            using var reader = new StreamReader(typeof(MadLevelConfiguration).Assembly.GetManifestResourceStream("MadLevelConfiguration.txt"));
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var fields = line.Split('\t');
                var group = configuration.FindGroupByName(fields[2]);
                if (group == null)
                    configuration.groups.Add(group = new Group { id = configuration.groups.Count, name = fields[2] });
                configuration.levels.Add(new Level { name = fields[0], type = Enum.Parse<MadLevel.Type>(fields[1]), groupId = group.id, order = configuration.levels.Count, arguments = fields[3], scene = fields[4] });
            }
            return configuration;
        }

        public Level FindLevelByName(string levelName)
        {
            return levels.FirstOrDefault(l => l.name == levelName);
        }

        public Group FindGroupByName(string groupName)
        {
            return groups.FirstOrDefault(g => g.name == groupName);
        }
    }

    public static class MadLevelProfile
    {
        public static void SetCompleted(string levelName, bool completed)
        {
            PlayerPrefs.SetInt("level " + levelName + " completed", completed ? 1 : 0);
        }
    }
}
