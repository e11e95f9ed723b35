/*
 * Builds the two scenes the example and tests play, then advances the engine. Each scene is a tree
 * of objects wired field by field. SceneBuilder.Make creates every object, and one with no parent
 * becomes an inactive root, so no behaviour under it wakes while the constructors still assign
 * fields. Each constructor makes the player first, then the controller with its canvases and
 * dialogues, then the enemy manager and the guard. Only when the host calls Root.SetActive(true)
 * do Awake and OnEnable run, and Start follows on the next frame. Run then drives whole frames of
 * fixed length.
 */
using System;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using static SceneBuilder;

/// <summary>
/// The engine's part of loading a scene: objects built and wired as the scene file would, the root
/// inactive until the host activates it; and frames run.
/// </summary>
public static class SceneBuilder
{
    /// <summary>A new object under parent; one without a parent is a scene root, built inactive.</summary>
    public static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var made = new GameObject(name);
        // A null parent gives SetParent(null), which leaves the object at the top of the
        // hierarchy.
        made.transform.SetParent(parent?.transform);
        // The implicit bool of UnityEngine.Object makes a null or destroyed parent count as false.
        // So a root is inactive even when active is true, and a child follows the active flag.
        made.SetActive(parent && active);
        return made;
    }

    /// <summary>
    /// The component is added after the object's active state is set. Under an inactive root its
    /// Awake therefore waits until the root is activated, and by then the fields the caller assigns
    /// after Make are already in place.
    /// </summary>
    public static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Make(name, parent, active).AddComponent<T>();

    /// <summary>
    /// A bare clip that carries only its name. The tests compare clips by reference with
    /// Assert.Same, so each call makes a distinct clip even for the same name.
    /// </summary>
    public static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>Runs frames of the given length for that many seconds.</summary>
    public static void Run(float seconds, float frame = 0.1f)
    {
        // The frame count is seconds / frame, rounded. For example, Run(2.1f) with the default 0.1
        // s frame runs 21 frames and Run(0.3f) runs 3. A span under half a frame runs none.
        for (int i = 0; i < Math.Round(seconds / frame); i++)
        {
            Engine.RunFrame(frame);
        }
    }
}

/// <summary>
/// The GamePlay scene of a first level: the game controller with its timer, dialogues and canvases,
/// the level's enemy manager with one guard under it, and the player.
/// </summary>
public class GamePlayScene
{
    /// <summary>
    /// The field initializer runs before the constructor body, so the inactive root exists when the
    /// body parents everything to it.
    /// </summary>
    public readonly GameObject Root = Make("GamePlay");
    public readonly GameController Controller;
    public readonly Timer Timer;
    public readonly LevelEnemiesMgr Manager;
    public readonly AudioSource SharedAudio;
    public readonly EnemyAIBasic Guard;
    public readonly GameObject Player;

    public GamePlayScene()
    {
        Player = Make("Player", Root);
        Player.tag = "Player";
        // With the guard left at the origin, the x and z of 5 put the player at a yaw of 45° from
        // the guard, which the tests read back after the guard turns to it.
        Player.transform.position = new Vector3(5, 2, 5);
        Player.AddComponent<PlayerControl>();
        Player.AddComponent<Rigidbody>();
        Player.AddComponent<Animator>();
        Player.AddComponent<CapsuleCollider>();

        Controller = Make<GameController>("GameController", Root);
        Controller.gameObject.AddComponent<AudioSource>();
        Controller.ClickSound = Clip("click");
        // The canvases and dialogues are built inactive, so each shows only when a script turns it
        // on.
        Controller.MainCanves = Make("MainCanvas", Root, false);
        Controller.GeneralCanvas = Make("GeneralCanvas", Root, false);
        Controller.PauseDialogue = Make("PauseDialogue", Root, false);
        Controller.ObjectiveDialouge = Make("ObjectiveDialogue", Root, false);
        // The order of these four children matters: index 2 is the Message text that the tests
        // read with GetChild(2), and Picture is the only Image that GetComponentInChildren finds
        // here.
        Make("Title", Controller.ObjectiveDialouge);
        Make("OkButton", Controller.ObjectiveDialouge);
        Make<Text>("Message", Controller.ObjectiveDialouge);
        Make<Image>("Picture", Controller.ObjectiveDialouge);
        Controller.FailDialouge = Make("FailDialogue", Root, false);
        Make<Text>("Message", Controller.FailDialouge);
        Controller.Scuba_Player = Make("ScubaPlayer", Root, false);
        Controller.Toturial_shark = Make("SharkTutorial", Root, false);
        Controller.Toturial_scuba = Make("ScubaTutorial", Root, false);
        Controller.Scuba_Player_Objects = new GameObject[0];
        Controller.FPS_Player_Objects = new GameObject[0];
        // The Text and the Timer share one object under the inactive main canvas. The timer cannot
        // start until that canvas is shown.
        Timer = Make<Text>("Timer", Controller.MainCanves).gameObject.AddComponent<Timer>();
        Timer.gamecontrlr = Controller;
        Controller.Timeee = Timer.gameObject;

        Manager = Make<LevelEnemiesMgr>("LevelEnemiesMgr", Root);
        Manager.gameObject.AddComponent<AudioSource>();
        // The manager gets two audio sources, its own and a shared "Sounds" object. SharedAudio is
        // exposed so tests can read or disable the shared one.
        Manager.audio_source = SharedAudio = Make<AudioSource>("Sounds", Root);
        Manager.ObjectiveText = Make<Text>("ObjectiveText", Controller.MainCanves);
        // These two texts are what the tests later find in ObjectiveText on levels 1 and 2.
        Manager.InitialText = "Kill the guard!";
        Manager.sectext = "Kill two guards!";
        Manager.GAurdsText = Make("GuardsText", Controller.MainCanves);
        Manager.TotalKilled_ = Make<Text>("TotalKilled", Controller.MainCanves);
        Manager.KillTarget_ = Make<Text>("KillTarget", Controller.MainCanves);
        Manager.MainCanvas = Controller.MainCanves;
        Manager.GeneralCanvas = Controller.GeneralCanvas;
        Manager.Radar_ = Make("Radar", Controller.GeneralCanvas);
        Manager.LevelEndDialogue = Make("LevelEndDialogue", Root, false);
        Make<Text>("Message", Manager.LevelEndDialogue);
        Manager.player_Script = Player.GetComponent<PlayerControl>();
        Manager.Game_Controller = Controller.gameObject;
        Manager.EnemyDieSound_ = Clip("enemy dies");
        Manager.PlayerDieSound_ = Clip("player dies");
        Manager.ShootSound_ = Clip("shot");
        Manager.clickSound_ = Clip("click");
        Manager.PlayerAttackSound_ = Clip("attack");
        Manager.PickUpSound_ = Clip("pick up");
        Manager.doorSound_ = Clip("door");

        // The guard is a child of the manager's object and holds its alert parts as children. The
        // slider starts inactive with the default 0 to 1 range, and the alertInformer object is
        // the zone that the example sends OnTriggerStay to.
        Guard = Make<EnemyAIBasic>("Guard", Manager.gameObject);
        Guard.gameObject.AddComponent<splineMove>();
        Guard.gameObject.AddComponent<MoveAnimator>();
        Guard.gameObject.AddComponent<Animator>();
        Guard.gameObject.AddComponent<CapsuleCollider>();
        Guard.levelMgnr = Manager;
        Guard.PlayerPoint_ = Player.transform;
        Guard.Player_Cams = Make("PlayerCams", Root);
        Make<ProtectCameraFromWallClip>("PlayerCamera", Guard.Player_Cams);
        Guard.InternalCam = Make("InternalCam", Root, false);
        Guard.Alert = Make("Alert", Guard.gameObject);
        Guard.slider_ = Make<Slider>("Slider", Guard.gameObject, false);
        Guard.AnimationSlider = Guard.slider_.gameObject;
        Guard.AnimationSlider.AddComponent<Animation>();
        Make<alertInformer>("AlertInformer", Guard.gameObject);
        Make<AlertArea>("alert", Guard.gameObject);
    }
}

/// <summary>The LevelEnd scene: the level-end screen and the main camera that plays its clicks.</summary>
public class LevelEndScene
{
    public readonly GameObject Root = Make("LevelEnd");
    public readonly LevelCompleteScript Screen;

    public LevelEndScene()
    {
        // The tag makes Camera.main find this camera once the root is active.
        var camera = Make<Camera>("Main Camera", Root).gameObject;
        camera.tag = "MainCamera";
        camera.AddComponent<AudioSource>();
        Screen = Make<LevelCompleteScript>("LevelEndCanvas", Root);
        Screen.clickSound = Clip("click");
        Screen.RateDialog = Make("RateDialog", Root, false);
        Screen.RateDialogYesButton = Make("YesButton", Screen.RateDialog);
        Screen.RateDialogNoButton = Make("NoButton", Screen.RateDialog);
        Screen.dialogue = Make("Dialogue", Root, false);
        Screen.homeButton = Make("HomeButton", Screen.dialogue);
        Screen.RefreshButton = Make("RefreshButton", Screen.dialogue);
        Screen.NextButton = Make("NextButton", Screen.dialogue);
        // These three texts start hidden. Which one the screen turns on shows how the level ended,
        // and the example reads CompleteText for that.
        Screen.overText = Make("OverText", Screen.dialogue, false);
        Screen.CompleteText = Make("CompleteText", Screen.dialogue, false);
        Screen.TimesUptext = Make("TimesUpText", Screen.dialogue, false);
        Screen.Currency_text = Make<Text>("Cash", Screen.dialogue);
        Screen.loading = Make("Loading", Root, false);
    }
}
