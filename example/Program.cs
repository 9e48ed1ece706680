// Plays the engine's part for the trigger classes named on the command line, in order, in one
// play session: builds each one's object as a track scene would, starts it, lets the ads load,
// then drives the Player into its trigger.
using System;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

foreach (var name in args)
{
    var type = typeof(waterfallen).Assembly.GetType(name);
    if (type?.GetMethod("OnTriggerEnter", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) == null)
    {
        Console.WriteLine("unknown trigger class: " + name);
        continue;
    }

    var track = new GameObject(name);
    track.AddComponent<Collider>();
    var audio = track.AddComponent<AudioSource>();
    var script = track.AddComponent(type);
    // The Inspector's values: the clip, a non-blank InterstitialId.
    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        field.SetValue(script, field.FieldType == typeof(string) ? "example-interstitial-id" : Activator.CreateInstance(field.FieldType));
    track.SendMessage("Start");
    AdNetwork.Answer();

    var player = new GameObject("Player") { tag = "Player" };
    track.SendMessage("OnTriggerEnter", player.AddComponent<Collider>());
    Console.WriteLine($"{name}: sound playing {audio.isPlaying}; saved ReachedLevel {PlayerPrefs.GetInt("ReachedLevel")}; scene {SceneManager.GetActiveScene().name}");
}
