/*
 * Drives the UnityEngine classes by hand: each numbered step sets input or sends a contact, runs
 * frames so the scripts react, and prints the state that step should have changed.
 */
using System;
using GooglePlayGames;
using UnityEngine;

// The engine's part for one short play: stage select, then level 1 up to its goal.
Screen.width = 1280;
Screen.height = 720;

// Loading comes first because a load empties the scene and the touching pairs, which would drop
// any object built before it.
Application.LoadLevel("stage_select");
var selector = Host.Object("Stage_select").AddComponent<GUI_Stage_select>().gameObject;
var ball = Host.Ball<Mine_movemanager>();
Engine.Frame();
Console.WriteLine("1. signed in: " + PlayGamesPlatform.Instance.authenticated);
Host.Contact("OnCollisionStay", ball, selector);
Engine.Frame();
Console.WriteLine("2. overlay: " + Host.Drawn());
Host.Tap("level 1");
Console.WriteLine("3. loaded: " + Application.loadedLevelName);

// The load that the tap caused emptied the scene, so level 1's ball and objects are built anew.
ball = Host.Ball<Mine_movemanager>();
var points = Host.Text("Point_text", "0");
Host.Text("Save_text");
var coin = Host.Object("Coin", "Point");
coin.AddComponent<Point>();
var goal = Host.Object("Goal", "Goal");
goal.AddComponent<AudioSource>();
goal.AddComponent<Goal_LV1>();
Input.heldKeys.Add("right");
// At the default 0.02 per frame and per physics step, five frames hold five physics steps.
Host.Frames(5);
Input.heldKeys.Clear();
Console.WriteLine("4. ball velocity after holding right: " + ball.GetComponent<Rigidbody>().velocity);
Host.Contact("OnTriggerEnter", ball, coin);
Console.WriteLine("5. points after the coin: " + points.text);
Host.Contact("OnCollisionStay", ball, goal);
Engine.Frame();
Console.WriteLine("6. goal panel: " + Host.Drawn());
foreach (var board in PlayGamesPlatform.Instance.bestScores)
    Console.WriteLine("7. best score on " + board.Key + ": " + board.Value);
Host.Tap(2);
Console.WriteLine("8. loaded: " + Application.loadedLevelName);
