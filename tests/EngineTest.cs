using System;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The tests share the engine stand-in's scene, prefs and clock.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine and builds only the objects its scripts look up.
/// </summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        Host.Reset();
    }

    protected static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    /// <summary>
    /// An object holding the script, with what the editor would hold filled in: its own body,
    /// collider, animators and sounds, and a new object for each text, image, panel, sprite and
    /// fade it names.
    /// </summary>
    protected static T Make<T>(string tag = "Untagged", bool prefab = false) where T : Component, new()
    {
        GameObject obj = prefab ? Host.Prefab(tag) : new GameObject(typeof(T).Name);
        obj.tag = tag;
        T script = obj.GetComponent<T>() ?? obj.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            Type type = field.FieldType;
            object value = field.GetValue(script) != null ? null
                : type == typeof(GameObject) ? new GameObject(field.Name)
                : type == typeof(GameObject[]) ? new[] { new GameObject(field.Name) }
                : type == typeof(Sprite) ? new Sprite()
                : type == typeof(Transiciones) ? Make<Transiciones>()
                : type == typeof(Text) || type == typeof(Image) ? Add(new GameObject(field.Name), type)
                : type.Namespace == "UnityEngine" && type != typeof(Transform) && type.IsSubclassOf(typeof(Component)) ? Add(obj, type)
                : null;
            if (value != null)
            {
                field.SetValue(script, value);
            }
        }
        typeof(T).GetField("transiciones_obj")?.SetValue(script, ((Component)typeof(T).GetField("transiciones_script").GetValue(script)).gameObject);
        return script;
    }

    static object Add(GameObject obj, Type type)
    {
        return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(obj, null);
    }

    /// <summary>
    /// The persistent object of the menus: GlobalManager with its button sound, ads and Play Games.
    /// </summary>
    protected static GlobalManager Global()
    {
        GlobalManager global = Make<GlobalManager>("GlobalManager");
        global.gameObject.AddComponent<AdmobBasicScript>();
        global.gameObject.AddComponent<PlayGamesScript>();
        return global;
    }

    /// <summary>
    /// A level: the persistent object, the game manager with its HUD, and the hero.
    /// </summary>
    protected static GameManager Level()
    {
        Global();
        GameManager game = Make<GameManager>("GameManager");
        game.exp_p_level = new[] { 2, 4, 6 };
        game.max_hp = game.cur_hp = game.max_mana = game.cur_mana = 10;
        game.panel_gameover.SetActive(false);
        game.panel_nolifes.SetActive(false);
        game.panel_pause.SetActive(false);
        Make<PlayerBehaviour>("Player");
        return game;
    }

    protected static PlayerBehaviour Hero
    {
        get { return GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerBehaviour>(); }
    }

    protected static void Tap(Component target)
    {
        target.gameObject.SendMessage("OnMouseDown");
    }

    protected static int Count(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag).Length;
    }

    protected static T Private<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }

    protected static BannerView Banner(GlobalManager global)
    {
        return Private<BannerView>(global.GetComponent<AdmobBasicScript>(), "bannerView");
    }

    /// <summary>
    /// What the action printed.
    /// </summary>
    protected static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }
}
