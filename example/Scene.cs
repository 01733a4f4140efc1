// The example's scene, built in code where Unity would load it from a scene file, and its play
// from typed keys.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Scene
{
    // The animator parameters the scripts set.
    static readonly string[] flags =
    {
        "Dur_yukari", "Dur_asagi", "Dur_sol", "Dur_sag", "Yuru_yukari", "Yuru_asagi", "Yuru_sol", "Yuru_sag",
        "It_asadan", "It_yukardan", "It_sagdan", "It_soldan", "Cek_yukardan", "Cek_asadan", "Cek_sagdan", "Cek_soldan",
        "aktif", "tasi", "etkilesim"
    };
    // The player, the camera, then the boxes.
    public static readonly List<GameObject> objects = new List<GameObject>();
    static int frame;

    // The player at (0, 0), a single box to its right, a pair up and to its left (12 apart, so
    // further than cift_etki_mesafe), and the pair's result box, hidden once the Start lookups are done.
    public static void Build()
    {
        Engine.Reset();
        objects.Clear();
        frame = 0;
        GameObject player = Add("player", "Untagged", 0, 0);
        player.AddComponent<playerMovement>();
        player.AddComponent<anim_ozellikleri>();
        GameObject camera = new GameObject("camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<cameratrack>();
        objects.Add(camera);
        Box("kutu", 8, 0, 0, "", "");
        Box("kutu2", -8, 10, 2, "kutu1", "sonuc");
        Box("kutu1", -20, 10, 1, "kutu2", "");
        GameObject sonuc = Box("sonuc", 0, -20, 0, "", "");
        Engine.StartPending();
        sonuc.SetActive(false);
    }

    static GameObject Add(string name, string tag, float x, float y)
    {
        GameObject o = new GameObject(name);
        o.tag = tag;
        o.transform.position = new Vector3(x, y, 0);
        o.AddComponent<SpriteRenderer>().size = new Vector3(1, 1, 0);
        o.AddComponent<Animator>();
        o.AddComponent<Collider2D>();
        objects.Add(o);
        return o;
    }

    static GameObject Box(string name, float x, float y, int indis, string cift_name, string sonuc_kutu_name)
    {
        kutumoevment kutu = Add(name, "box", x, y).AddComponent<kutumoevment>();
        kutu.indis = indis;
        kutu.cift_name = cift_name;
        kutu.sonuc_kutu_name = sonuc_kutu_name;
        // Leaves a gap wider than one step between the held box and the player, so a push does not
        // run the player into it.
        kutu.ekstra_mesafe = 0.5f;
        return kutu.gameObject;
    }

    public static GameObject Get(string name) => objects.First(o => o.name == name);

    // Plays the frames with the keys held: KeyCode names joined by +, or - for none.
    public static void Play(string keys, int frames)
    {
        KeyCode[] held = keys == "-" ? new KeyCode[0] : keys.Split('+').Select(Enum.Parse<KeyCode>).ToArray();
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(held);
            frame++;
        }
    }

    // Each line is "KEYS FRAMES"; after each, one line of what the scene holds.
    public static void Run(TextReader input, TextWriter output)
    {
        string line;
        while ((line = input.ReadLine()) != null)
        {
            string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                Play(parts[0], int.Parse(parts[1]));
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is ArgumentException || e is FormatException)
            {
                output.WriteLine("type KEYS FRAMES, keys as KeyCode names joined by + or - for none: RightArrow+UpArrow 10");
                continue;
            }
            output.WriteLine(Report());
        }
    }

    public static string Report()
    {
        playerMovement player = objects[0].GetComponent<playerMovement>();
        Vector3 camera = objects[1].transform.position;
        string line = $"frame {frame}: player {Position(objects[0])} width {Number(player.width)} height {Number(player.height)}"
            + $" tuttu {player.tuttu} kutu_konum '{player.kutu_konum}' {Flags(objects[0])}"
            + $"; camera ({Number(camera.x)}, {Number(camera.y)}, {Number(camera.z)})";
        foreach (GameObject box in objects.Skip(2))
        {
            line += $"; {box.name} {Position(box)} {(box.activeSelf ? "active" : "hidden")} {Flags(box)}";
        }
        return line;
    }

    static string Number(float value) => value.ToString("0.00", CultureInfo.InvariantCulture);

    static string Position(GameObject o) => $"({Number(o.transform.position.x)}, {Number(o.transform.position.y)})";

    static string Flags(GameObject o) => "[" + string.Join(" ", flags.Where(o.GetComponent<Animator>().GetBool)) + "]";
}
