// The start, playing the engine's part: it builds each level that the scripts in src/ load, runs
// frames of 1/60 s, takes commands on standard input and prints what a player would see.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Leap;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Game
{
    record Song(string Title, string Artist, string Difficulty, float Seconds, float Speed, (int Lane, float Second)[] Notes);

    readonly Song[] songs;
    GameObject finger;

    // songs: one song a line, title;artist;difficulty;seconds;speed;lane@second lane@second ...
    public Game(string songsFile)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        songs = File.ReadLines(songsFile).Where(line => line.Trim() != "").Select(line => line.Split(';'))
            .Select(f => new Song(f[0], f[1], f[2], Number(f[3]), Number(f[4]), f[5].Split(' ', StringSplitOptions.RemoveEmptyEntries)
                .Select(note => note.Split('@')).Select(n => (int.Parse(n[0]), Number(n[1]))).ToArray())).ToArray();
        Device.Seen.Clear();
        Device.Saved.Clear();
        Device.Gestures.Clear();
        Engine.Start(new[] { "menu", "song_list", "loader", "main" }, Build);
    }

    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    // Lane 1 to 6, left to right, 10 units apart.
    static float LaneX(int lane) { return lane * 10 - 35; }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent?.transform;
        return child;
    }

    static GameObject AddButton(string name, UnityAction onClick, GameObject parent)
    {
        var button = Child(parent, name);
        button.AddComponent<Button>().onClick.AddListener(onClick);
        Child(button, "Label").AddComponent<Text>().text = name;
        return button;
    }

    void Build(string level)
    {
        if (level == "menu")
        {
            var buttons = new GameObject("Menu").AddComponent<menu>();
            var play = AddButton("Play", buttons.PlayGame, null);
            AddButton("Exit", buttons.ExitGame, null);
            new GameObject("Touch").AddComponent<Touch>().button = play;
        }
        else if (level == "song_list")
        {
            var list = new GameObject("Song List").AddComponent<SongList>();
            list.SIZE = songs.Length;
            list.Title = songs.Select(s => s.Title).ToArray();
            list.Artist = songs.Select(s => s.Artist).ToArray();
            list.Difficult = songs.Select(s => s.Difficulty).ToArray();
            list.Speed = songs.Select(s => s.Speed).ToArray();
            list.Music = songs.Select(s => new AudioClip { name = s.Title, length = s.Seconds }).ToArray();
            list.AudioLength = new float[songs.Length];
            list.ScoreLocal = new int[songs.Length];
            list.Star = new[] { "Easy", "Medium", "Hard" }.Select(d => new Sprite { name = d + " star" }).ToArray();
            var row = new GameObject("Row") { tag = "List" };
            row.AddComponent<Button>();
            row.AddComponent<Image>();
            foreach (var name in new[] { "Artist", "Title", "Difficulty", "Best" })
                Child(row, name).AddComponent<Text>();
            Child(row, "Star").AddComponent<Image>().sprite = new Sprite { name = "star" };
            list.List = Engine.Prefab(row);
            AddButton("Back", list.Back, null);
        }
        else if (level == "loader")
        {
            var loader = new GameObject("Loader").AddComponent<SceneLoader>();
            loader.scene = 3;
            loader.loadingText = new GameObject("Loading").AddComponent<Text>();
        }
        else if (level == "main")
        {
            new GameObject("Song").AddComponent<AudioSource>().gameObject.AddComponent<song>();
            var background = new GameObject("Background");
            background.AddComponent<Background>();
            // The music starts 3 s after the level: a note reaches z 0 at its second of the song.
            foreach (var s in songs)
            {
                var backdrop = Child(background, s.Title);
                foreach (var (lane, second) in s.Notes)
                {
                    var note = Child(backdrop, "Note");
                    note.tag = "Player";
                    note.AddComponent<Collider>();
                    note.transform.position = new Vector3(LaneX(lane), 0, s.Speed * (second + 3));
                }
            }
            var lanes = new GameObject("Lanes");
            lanes.AddComponent<AudioSource>();
            for (int i = 1; i <= 6; i++)
            {
                var lane = Child(lanes, "button" + i);
                lane.transform.position = new Vector3(LaneX(i), 0, 0);
                lane.AddComponent(typeof(menu).Assembly.GetType("button" + i));
                lane.AddComponent<Collider>();
                Child(lane, "Particles").AddComponent<ParticleSystem>();
                Child(new GameObject("Key " + i) { tag = i == 1 ? "List" : "List" + i }, "Animator").AddComponent<Animator>();
            }
            lanes.GetComponentInChildren<button1>().Miss = new AudioClip { name = "Miss" };
            finger = new GameObject("FingerTip") { tag = "FingerTip" };
            finger.AddComponent<Collider>();
            finger.AddComponent<RegionLimit>();
            finger.SetActive(false);
            new GameObject("Score").AddComponent<Text>().gameObject.AddComponent<score>();
            var selected = new GameObject("Selected Song");
            selected.AddComponent<SelectedSong>();
            Child(selected, "Selected Title").AddComponent<Text>();
            Child(selected, "Selected Artist").AddComponent<Text>();
            new GameObject("Panel");
            var menus = new GameObject("Pause").AddComponent<pause>();
            var pauseMenu = new GameObject("Pause Menu");
            AddButton("Home", menus.Home, pauseMenu);
            AddButton("Retry", menus.Retry, pauseMenu);
            AddButton("Song list", menus.toSongList, new GameObject("Score Menu"));
        }
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(1f / 60);
    }

    // The loaded level's name, then each active Text's text and each active Image's sprite name.
    public string Status()
    {
        var seen = Engine.Active().SelectMany(g => new[] { g.GetComponent<Text>()?.text, g.GetComponent<Image>()?.sprite?.name });
        return Application.loadedLevelName + ": " + string.Join(" | ", seen.Where(s => !string.IsNullOrEmpty(s)));
    }

    // Runs one command line and gives what the player then sees.
    public string Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case "wait":
                    Frames((int)Math.Round(Number(words[1]) * 60));
                    break;
                case "click":
                    var name = line.Trim().Substring(5).Trim();
                    var button = Engine.Active().Select(g => g.GetComponent<Button>())
                        .FirstOrDefault(b => b != null && (b.gameObject.name == name || b.GetComponentsInChildren<Text>().Any(t => t.text == name)));
                    button?.onClick.Invoke();
                    Frames(1);
                    break;
                case "finger" when finger != null:
                    if (words[1] != "off")
                        finger.transform.position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                    finger.SetActive(words[1] != "off");
                    Frames(1);
                    break;
                case "tip":
                    var seen = words[1] == "off" ? null : new Pointable
                    {
                        StabilizedTipPosition = new Leap.Vector(Number(words[1]), Number(words[2]), Number(words[3])),
                        TouchZone = Enum.Parse<Pointable.Zone>("ZONE_" + words[4].ToUpperInvariant())
                    };
                    Device.Seen.Clear();
                    if (seen != null)
                        Device.Seen.Add(seen);
                    Frames(1);
                    break;
                default:
                    var keys = words.Select(k => Enum.Parse<KeyCode>(k)).ToArray();
                    if (keys.Length == 0 || keys.Any(k => !Enum.IsDefined(k)))
                        throw new FormatException();
                    Engine.Keys.UnionWith(keys);
                    Frames(1);
                    Engine.Keys.Clear();
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            return "can't read: " + line;
        }
        return Status();
    }

    static void Main(string[] args)
    {
        var game = new Game(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "songs.txt"));
        Console.WriteLine(game.Status());
        for (string line; !Engine.Quitting && (line = Console.ReadLine()) != null;)
            Console.WriteLine(game.Command(line));
    }
}
