// The start: the engine's part for a first level. It builds the GamePlay scene with the real classes,
// runs frames, presses the objective's OK, lets the guard's slider rise while the player stands in
// its zone and has the player attack the guard; when the engine loads LevelEnd, it builds that
// screen and prints what it shows.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static SceneBuilder;

PlayerPrefs.SetInt("Level", 1);
PlayerPrefs.SetInt("unlocking_no_pref", 1);

var game = new GamePlayScene();
game.Root.SetActive(true);
Run(1);
Console.WriteLine($"Objective: {game.Manager.ObjectiveText.text} (target {game.Manager.KillTarget_.text}); frozen until OK: {Time.timeScale == 0}");
game.Controller.ObjectiveDialogueOk_Button_Click();

var zone = game.Guard.GetComponentInChildren<alertInformer>().gameObject;
for (int step = 0; step < 300; step++)
{
    zone.SendMessage("OnTriggerStay", game.Player.GetComponent<Collider>());
    Engine.RunFrame(0.02f);
}
Console.WriteLine($"Guard's slider after 6 s in its zone: {game.Guard.slider_.value:0.000}; timer {game.Timer.GetComponent<Text>().text}");

game.Guard.AttackByPlayer();
Run(3);
Console.WriteLine($"Scene: {SceneManager.GetActiveScene().name}");
if (SceneManager.GetActiveScene().name == "LevelEnd")
{
    var end = new LevelEndScene();
    end.Root.SetActive(true);
    Engine.RunFrame(0.1f);
    Console.WriteLine($"LevelEnd shows the {(end.Screen.CompleteText.activeSelf ? "complete" : "over")} text, cash {end.Screen.Currency_text.text}, unlocked level {PlayerPrefs.GetInt("unlocking_no_pref")}");
}
