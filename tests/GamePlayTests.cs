/*
 * Drives the real gameplay scripts through the scene builders and the frame loop. Each test builds
 * a scene, mostly through Play with an optional callback that adds objects to the scene. It then
 * delivers trigger and collision messages with SendMessage and advances time with Run or
 * Engine.RunFrame. Finally it asserts on components, PlayerPrefs and the active scene. Destroys,
 * scene loads and Start calls all wait for a frame, so each check of them follows a Run.
 * PlayerPrefs and the engine lists are static and shared between tests.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;
using static SceneBuilder;

/// <summary>The GamePlay scene and what is built into it.</summary>
public class GamePlayTests : SceneTest
{
    [Fact]
    public void AGuardThatSeesThePlayerLongEnoughShootsAndTheLevelIsLost()
    {
        var game = Play();
        var zone = game.Guard.GetComponentInChildren<alertInformer>().gameObject;
        var player = game.Player.GetComponent<Collider>();
        var slider = game.Guard.slider_;
        // The player stays in the alert zone for 20 frames of 0.1 s, 2 s in all, which raises the
        // guard's slider to 0.02. Leaving the zone drops it at once to 0.012, and 0.3 s later the
        // slider object is hidden.
        for (int step = 0; step < 20; step++)
        {
            zone.SendMessage("OnTriggerStay", player);
            Run(0.1f);
        }
        Assert.Equal(0.02f, slider.value, 4);
        zone.SendMessage("OnTriggerExit", player);
        Assert.Equal(0.012f, slider.value, 4);
        Run(0.3f);
        Assert.False(slider.gameObject.activeSelf);

        // With the shared source disabled, the shot and the player's death must land on the
        // manager's own source, which is what the later lastOneShot checks read.
        game.SharedAudio.enabled = false;
        // At 0.02 s a frame, 1100 steps cap the wait at 22 s. The loop ends early on the frame the
        // guard switches to its internal camera.
        for (int step = 0; step < 1100 && !game.Guard.InternalCam.activeSelf; step++)
        {
            zone.SendMessage("OnTriggerStay", player);
            Engine.RunFrame(0.02f);
        }
        Assert.False(game.Player.GetComponent<PlayerControl>().enabled);
        // The guard is at the origin and the player at x = z = 5, so the yaw toward the player is
        // 45°. The pitch reads 0 even though the player stands 2 higher.
        Assert.Equal(0f, game.Guard.transform.eulerAngles.x);
        Assert.Equal(45f, game.Guard.transform.eulerAngles.y, 3);
        Assert.False(game.Controller.MainCanves.activeSelf);
        Run(0.8f);
        var ownAudio = game.Manager.GetComponent<AudioSource>();
        Assert.Same(game.Manager.ShootSound_, ownAudio.lastOneShot);
        game.Manager.PlayerDieSound();
        Assert.Same(game.Manager.PlayerDieSound_, ownAudio.lastOneShot);
        // A total of 0.8 + 2.3 s after the guard turns, the level end has loaded, and "GameOver"
        // marks it as lost.
        Run(2.3f);
        Assert.Equal("LevelEnd", ActiveScene);
        Assert.Equal("GameOver", PlayerPrefs.GetString("LevelEnd"));

        // A level without a target still has the manager's own source to fall back on.
        var other = Play(3);
        other.SharedAudio.enabled = false;
        other.Manager.PlayerDieSound();
        other.Manager.ShootSound();
        Assert.Same(other.Manager.ShootSound_, other.Manager.GetComponent<AudioSource>().lastOneShot);
    }

    [Fact]
    public void ThePlayerInTheAlertAreaIsShotAtOnce()
    {
        var game = Play();
        // One OnTriggerStay in the inner area is enough. The player loses control at once and is
        // retagged "Untagged", so nothing keeps treating it as the player.
        game.Guard.GetComponentInChildren<AlertArea>().gameObject.SendMessage("OnTriggerStay", game.Player.GetComponent<Collider>());
        Assert.False(game.Player.GetComponent<PlayerControl>().enabled);
        Assert.Equal("Untagged", game.Player.tag);
    }

    [Fact]
    public void KillingTheLevelsGuardCompletesIt()
    {
        var game = Play();
        Assert.Equal("Kill the guard!", game.Manager.ObjectiveText.text);
        Assert.Equal("1", game.Manager.KillTarget_.text);
        // The kill count updates at once. The die flag only appears between 0.7 and 0.9 s after
        // the attack, and the level end has loaded by 2.1 s with the value "complete".
        game.Guard.AttackByPlayer();
        Assert.Equal("1", game.Manager.TotalKilled_.text);
        Run(0.7f);
        var guard = game.Guard.GetComponent<Animator>();
        Assert.False(guard.GetBool("die"));
        Run(0.2f);
        Assert.True(guard.GetBool("die"));
        Assert.Same(game.Manager.EnemyDieSound_, game.SharedAudio.lastOneShot);
        Run(1.2f);
        Assert.Equal("LevelEnd", ActiveScene);
        Assert.Equal("complete", PlayerPrefs.GetString("LevelEnd"));
    }

    [Fact]
    public void TheSecondLevelsCountStopsAtItsTargetOfTwo()
    {
        var game = Play(2);
        Assert.Equal("Kill two guards!", game.Manager.ObjectiveText.text);
        Assert.False(game.Manager.GAurdsText.activeSelf);
        // On level 2, one kill of a target of two leaves the main canvas up. The third report does
        // not raise the count past 2, and reaching the target hides the canvas.
        game.Manager.UpdateKillStatus();
        Assert.True(game.Controller.MainCanves.activeSelf);
        game.Manager.UpdateKillStatus();
        game.Manager.UpdateKillStatus();
        Assert.Equal("2", game.Manager.TotalKilled_.text);
        Assert.False(game.Controller.MainCanves.activeSelf);
    }

    [Fact]
    public void KeysShowTheNextDoorAndOpenTheDoors()
    {
        KeyManager key = null, door = null, keyOut = null;
        var game = Play(2, g =>
        {
            var level = g.Manager.gameObject;
            key = Make<KeyManager>("Key", level);
            key.NextDoor = Make<Animation>("DoorFrame", level, false).gameObject;
            door = Make<KeyManager>("Door", key.NextDoor);
            keyOut = Make<KeyManager>("KeyOut", level);
            keyOut.MAinDoor1 = Make<Animation>("MainDoor1", level).gameObject;
            keyOut.MainDoor2 = Make<Animation>("MainDoor2", level).gameObject;
            Make("Lock", keyOut.MAinDoor1);
            foreach (var each in new[] { key, door, keyOut })
            {
                each.msg = each.gameObject.name + " used";
                each.levelMngr_ = g.Manager;
            }
        });
        // One Collision from the player object serves all three KeyManager objects.
        var touch = new Collision(game.Player);
        var doorFrame = key.NextDoor;
        key.gameObject.SendMessage("OnCollisionEnter", touch);
        // A frame must pass before the key's Destroy takes effect. Afterwards key == null holds
        // through UnityEngine.Object's overloaded ==, even though the C# reference remains.
        Run(0.1f);
        Assert.True(doorFrame.activeSelf);
        Assert.Equal("Key used", game.Manager.ObjectiveText.text);
        Assert.Same(game.Manager.PickUpSound_, game.SharedAudio.lastOneShot);
        Assert.True(key == null);

        door.gameObject.SendMessage("OnCollisionEnter", touch);
        // In this engine IsPlaying("") means the default clip started by a bare Play().
        Assert.True(doorFrame.GetComponent<Animation>().IsPlaying(""));
        Assert.True(game.Manager.GAurdsText.activeSelf);
        Assert.False(door.gameObject.activeSelf);

        keyOut.gameObject.SendMessage("OnCollisionEnter", touch);
        Assert.True(keyOut.MainDoor2.GetComponent<Animation>().IsPlaying(""));
        // Child 0 of the first main door is the Lock object added in the setup, which the key
        // taken out hides.
        Assert.False(keyOut.MAinDoor1.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void ClimbingTheWallSetsTheDogsOnAndEndsTheLevel()
    {
        ClimbUp wall = null;
        var game = Play(1, g =>
        {
            wall = Make<ClimbUp>("Wall", g.Manager.gameObject);
            wall.anim = new RuntimeAnimatorController();
            wall.PlayerCam = Make("PlayerCam", g.Root);
            wall.OuterCam = Make("OuterCam", g.Root, false);
            wall.Dog_ = Make<Animation>("Dog", g.Root).gameObject;
            wall.Dog1_ = Make<Animation>("Dog1", g.Root).gameObject;
            wall.Dog1_.AddComponent<AudioSource>();
        });
        // Entering the trigger only sets the objective text. The climb itself starts with the
        // collision that follows.
        wall.gameObject.SendMessage("OnTriggerEnter", game.Player.GetComponent<Collider>());
        Assert.Equal("Climb wall before Dog's Attack!", game.Manager.ObjectiveText.text);
        wall.gameObject.SendMessage("OnCollisionEnter", new Collision(game.Player));
        Run(0.1f);
        // PlayerControl is destroyed, not disabled. After one frame GetComponent no longer finds
        // it.
        Assert.Null(game.Player.GetComponent<PlayerControl>());
        Assert.Same(wall.anim, game.Player.GetComponent<Animator>().runtimeAnimatorController);
        Assert.True(wall.OuterCam.activeSelf && !wall.PlayerCam.activeSelf);
        Assert.True(wall.Dog1_.GetComponent<Animation>().IsPlaying("Attack"));
        Assert.True(wall.Dog1_.GetComponent<AudioSource>().isPlaying);
        Assert.False(game.Controller.MainCanves.activeSelf);
        // The level end has loaded within 7 s of the climb. Note that this ending writes
        // "Completed", not the "complete" written when the guard is killed.
        Run(7f);
        Assert.Equal("LevelEnd", ActiveScene);
        Assert.Equal("Completed", PlayerPrefs.GetString("LevelEnd"));
    }

    [Fact]
    public void ObjectivePointsLeadOneToTheNextUpToTheDollar()
    {
        var level = Make("Level");
        var objectives = level.AddComponent<LevelObjectivesManager>();
        objectives.PlayerControls = new[] { Make("Joystick", level) };
        var strip = Make<Animation>("ObjectiveStrip", level, false).gameObject;
        var stripText = Make<Text>("Text", strip);
        // Each point shares the one objective strip and carries its own text, "<name> text". Only
        // the first point starts active.
        ActivityEnabler Point(string name, bool active)
        {
            var point = Make<ActivityEnabler>(name, level, active);
            point.ObjectivStrip = strip;
            point.text = name + " text";
            return point;
        }
        var first = Point("Activity1", true);
        var doors = Point("Activity2", false);
        var last = Point("Activity3", false);
        first.NextObj = doors.gameObject;
        doors.NextObj = last.gameObject;
        doors.IsDoorActivity = true;
        doors.Door1 = Make<Animation>("Door1", level).gameObject;
        doors.Door2 = Make<Animation>("Door2", level).gameObject;
        last.IsLAst = true;
        last.Dollar = Make("Dollar", level, false);
        var sound = last.gameObject.AddComponent<AudioSource>();
        var player = Make<CapsuleCollider>("Player", level);
        player.gameObject.tag = "Player";
        level.SetActive(true);
        // The first frame after activation runs Start, which puts the opening instruction on the
        // strip.
        Run(0.1f);
        Assert.Equal("Go to Highlighted Point Near Door!", stripText.text);

        first.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.Equal("Activity1 text", stripText.text);
        Assert.False(first.gameObject.activeSelf);
        // The second point's door animation and strip text show only after a frame passes.
        Run(0.1f);
        Assert.True(doors.Door2.GetComponent<Animation>().IsPlaying(""));
        Assert.Equal("Activity2 text", stripText.text);

        doors.gameObject.SendMessage("OnTriggerEnter", player);
        // The last point is reached with no frame between the two entries. It shows the dollar,
        // hides the level's player controls, plays its own sound and hides itself.
        last.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.True(last.Dollar.activeSelf);
        Assert.False(objectives.PlayerControls[0].activeSelf);
        Assert.True(sound.isPlaying);
        Assert.False(last.gameObject.activeSelf);
    }

    [Fact]
    public void EnemyWavesShowTheNextSetAndCompleteTheLevelAfterTheLast()
    {
        LevelObjectivesManager objectives = null;
        EnableSets first = null, second = null;
        var game = Play(1, g =>
        {
            objectives = g.Root.AddComponent<LevelObjectivesManager>();
            objectives.Target_kill_t = Make<Text>("Target", g.Root);
            objectives.toatl_Killed_t = Make<Text>("Killed", g.Root);
            first = Make<EnableSets>("Set1", g.Root);
            second = Make<EnableSets>("Set2", g.Root, false);
            first.NextSet = second.gameObject;
            first.Set_Kill_Target = 2;
            second.Set_Kill_Target = 1;
            first.All_Set_Target_Kill = second.All_Set_Target_Kill = 3;
            first.Small_Strip = second.Small_Strip = Make("SmallStrip", g.Root, false);
        });
        // The total target of 3 comes from All_Set_Target_Kill, not from either wave's own target.
        Assert.Equal("3", objectives.Target_kill_t.text);
        first.UpdateInfo();
        Assert.False(second.gameObject.activeSelf);
        // The first wave's target of 2 is met on its second kill, which activates the next set.
        // The second wave's single kill then brings the shown total to 3.
        first.UpdateInfo();
        Assert.True(second.gameObject.activeSelf);
        Run(0.1f);
        second.UpdateInfo();
        Assert.Equal("3", objectives.toatl_Killed_t.text);
        // The main canvas is still up 3.9 s after the last kill and is hidden by 4.1 s. The level
        // end follows within 2 s more.
        Run(3.8f);
        Assert.True(game.Controller.MainCanves.activeSelf);
        Run(0.2f);
        Assert.False(game.Controller.MainCanves.activeSelf);
        Run(2f);
        Assert.Equal("LevelEnd", ActiveScene);
    }

    [Fact]
    public void AWaveIgnoresKillsPastItsTarget()
    {
        var level = Make("Level");
        var objectives = level.AddComponent<LevelObjectivesManager>();
        objectives.Target_kill_t = Make<Text>("Target", level);
        objectives.toatl_Killed_t = Make<Text>("Killed", level);
        var set = Make<EnableSets>("Set", level);
        set.Set_Kill_Target = 1;
        set.NextSet = Make("NextSet", level, false);
        set.Small_Strip = Make("SmallStrip", level, false);
        level.SetActive(true);
        Run(0.1f);
        // With a wave target of 1, the second report changes nothing, so totalKilled stays 1.
        set.UpdateInfo();
        set.UpdateInfo();
        Assert.Equal(1, objectives.totalKilled);
    }

    [Fact]
    public void EnemiesDieAfterTheirHitsAndListedAnimalsDieAtOnce()
    {
        Health_Bar_Decreas enemy = null, lion = null;
        var game = Play(2, g =>
        {
            enemy = Make<Health_Bar_Decreas>("Enemy", g.Root);
            enemy.gameObject.tag = "Enemy";
            enemy.gameObject.AddComponent<Animator>();
            enemy.gameObject.AddComponent<Rendom_NevMesh>();
            enemy.Level_Objective = g.Manager.gameObject;
            enemy.Healthslider = Make<Slider>("Health", enemy.gameObject);
            enemy.Healthslider.value = 1;
            lion = Make<Health_Bar_Decreas>("Lion_LP", g.Root);
            lion.gameObject.AddComponent<Rendom_NevMesh>();
            lion.gameObject.AddComponent<NavMeshAgent>();
            lion.gameObject.AddComponent<Animation>();
            lion.gameObject.AddComponent<BoxCollider>();
        });
        // Each hit takes 0.3 off the health slider: three hits go from 1 to 0.1, and the enemy
        // keeps its "Enemy" tag. The fourth hit kills it.
        for (int hit = 0; hit < 3; hit++)
        {
            enemy.Death_OFEnemy();
        }
        Assert.Equal(0.1f, enemy.Healthslider.value, 4);
        Assert.Equal("Enemy", enemy.gameObject.tag);
        enemy.Death_OFEnemy();
        // The name "Lion_LP" is one the animal death acts on at once: it plays Death and disables
        // the BoxCollider. The "Dog" in the next test is not.
        lion.Death_Of_OtherAnimal();
        Assert.False(enemy.GetComponent<Rendom_NevMesh>().enabled);
        Assert.True(enemy.GetComponent<Animator>().GetBool("die"));
        Assert.True(lion.GetComponent<Animation>().IsPlaying("Death"));
        Assert.False(lion.GetComponent<BoxCollider>().enabled);
        // The kill reaches the manager's count between 0.9 and 1.1 s after the hit. Both bodies
        // are hidden by 4.1 s.
        Run(0.9f);
        Assert.Equal("", game.Manager.TotalKilled_.text);
        Run(0.2f);
        Assert.Equal("1", game.Manager.TotalKilled_.text);
        Run(3f);
        Assert.False(enemy.gameObject.activeSelf || lion.gameObject.activeSelf);

        // An enemy without the random walk takes its last hit and dies the same way.
        var bare = Make<Health_Bar_Decreas>("Enemy", game.Root);
        // This enemy's slider keeps the default value of 0, and it has no random walk or objective
        // set. A single hit still sets the die flag.
        bare.gameObject.AddComponent<Animator>();
        bare.Healthslider = Make<Slider>("Health", bare.gameObject);
        Run(0.1f);
        bare.Death_OFEnemy();
        Assert.True(bare.GetComponent<Animator>().GetBool("die"));
    }

    [Fact]
    public void AnUnlistedAnimalIsNotKilled()
    {
        var zoo = Make("Zoo");
        var dog = Make<Health_Bar_Decreas>("Dog", zoo);
        dog.gameObject.AddComponent<Animation>();
        dog.gameObject.AddComponent<BoxCollider>();
        zoo.SetActive(true);
        Run(0.1f);
        dog.Death_Of_OtherAnimal();
        // Even 4.1 s later the dog is neither animated, hidden nor made uncollidable.
        Run(4.1f);
        Assert.False(dog.GetComponent<Animation>().IsPlaying("Death"));
        Assert.True(dog.gameObject.activeSelf && dog.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void FpsHealthFollowsHitPointsAndReportsTheFailure()
    {
        FPS_Player_Health health = null;
        var game = Play(1, g =>
        {
            health = g.Controller.gameObject.AddComponent<FPS_Player_Health>();
            health.fps_ = g.Player.AddComponent<FPSPlayer>();
            health.fps_.hitPoints = 100;
            health.Hslider = Make<Slider>("Health", g.Controller.MainCanves);
            health.PickUpBtn_ = Make("PickUp", g.Controller.MainCanves, false);
        });
        // The health slider starts at the player's hit points of 100. After the hit points are set
        // to 40 and DecreaseHealth(60) is called, it reads 40.
        Assert.Equal(100, health.Hslider.value);
        health.fps_.hitPoints = 40;
        health.DecreaseHealth(60);
        Assert.Equal(40, health.Hslider.value);
        health.PickUpBtn(true);
        Assert.True(health.PickUpBtn_.activeSelf);
        health.PickUpBtn(false);
        Assert.False(health.PickUpBtn_.activeSelf);
        health.SendFailInfo();
        Assert.True(game.Controller.FailDialouge.activeSelf);
    }

    [Fact]
    public void PlayIsFrozenUntilOkAndPauseStopsTheTimer()
    {
        PlayerPrefs.SetInt("Level", 1);
        // The scene is built directly so the state before the objective's OK can be seen. After a
        // frame, time is frozen at timeScale 0 and the objective dialogue is up.
        var game = new GamePlayScene();
        var controller = game.Controller;
        game.Root.SetActive(true);
        Run(0.1f);
        Assert.Equal(0, Time.timeScale);
        Assert.True(controller.ObjectiveDialouge.activeSelf);
        controller.ObjectiveDialogueOk_Button_Click();
        Assert.Equal(1, Time.timeScale);
        Assert.True(controller.MainCanves.activeSelf && !controller.ObjectiveDialouge.activeSelf);
        Run(0.1f);

        // Pausing both disables the timer and zeroes timeScale. Resuming restores both.
        controller.PauseBtn();
        Assert.True(controller.PauseDialogue.activeSelf);
        Assert.False(game.Timer.enabled);
        Assert.Equal(0, Time.timeScale);
        controller.ResumeBtn();
        Assert.True(game.Timer.enabled);
        Assert.Equal(1, Time.timeScale);

        controller.NextObjective_Message_Display();
        // Child 2 of the objective dialogue is its Message text. The next objective shows no
        // picture, and the dialogue closes itself within 2.1 s.
        Assert.StartsWith("-> You are surrounded", controller.ObjectiveDialouge.transform.GetChild(2).GetComponent<Text>().text);
        Assert.False(controller.ObjectiveDialouge.GetComponentInChildren<Image>().enabled);
        Run(2.1f);
        Assert.False(controller.ObjectiveDialouge.activeSelf);
    }

    [Fact]
    public void GameplayButtonsAndEndingsLoadTheirScenes()
    {
        foreach (var (press, scene, levelEnd) in new (Action<GameController>, string, string)[]
        {
            (c => c.HomeBtn(), "Home", ""),
            (c => c.RestartBtn(), "GamePlay", ""),
            (c => c.LevelFailed(), "LevelEnd", "GameOver"),
            (c => c.MessageDisplayDilaogue("Well done"), "LevelComplete", ""),
        })
        {
            // Each entry plays a fresh scene, presses one control and expects its scene to have
            // loaded within 2.1 s, along with the LevelEnd value it leaves.
            press(Play().Controller);
            Run(2.1f);
            Assert.Equal(scene, ActiveScene);
            Assert.Equal(levelEnd, PlayerPrefs.GetString("LevelEnd"));
        }
    }

    [Fact]
    public void EachModesTutorialShowsOnlyOnce()
    {
        var controller = Play().Controller;
        PlayerPrefs.SetString("Mode", "scuba");
        // The scuba mode's first call shows its tutorial and the scuba player. After the tutorial
        // is cancelled, a second call shows the objective dialogue instead.
        controller.Objective_or_Tutorial();
        Assert.True(controller.Toturial_scuba.activeSelf && controller.Scuba_Player.activeSelf);
        controller.TutorialCancel_Button_Click();
        controller.Objective_or_Tutorial();
        Assert.False(controller.Toturial_scuba.activeSelf);
        Assert.True(controller.ObjectiveDialouge.activeSelf);

        PlayerPrefs.SetString("Mode", "sharkHunting");
        controller.Objective_or_Tutorial();
        Assert.True(controller.Toturial_shark.activeSelf);
    }

    [Fact]
    public void TheTimerCountsDownAndFailsTheLevelAtZero()
    {
        var game = Play(2);
        var shown = game.Timer.GetComponent<Text>();
        // Level 2 starts at 1 : 59 on display, minutes and seconds unpadded. After 119 s it reads
        // 0 : 0, records timeUp as 1 and shows the fail dialogue. The level end then loads within
        // 2.1 s.
        Assert.Equal("1 : 59", shown.text);
        Run(119f);
        Assert.Equal("0 : 0", shown.text);
        Assert.Equal(1, PlayerPrefs.GetInt("timeUp"));
        Assert.True(game.Controller.FailDialouge.activeSelf);
        Run(2.1f);
        Assert.Equal("LevelEnd", ActiveScene);
        Assert.Equal("GameOver", PlayerPrefs.GetString("LevelEnd"));
    }

    [Fact]
    public void ALevelOutsideOneToTenGetsNoMinutes()
    {
        var game = Play(11);
        // Level 11 gets -1 minutes, while the seconds still show 59.
        Assert.Equal("-1 : 59", game.Timer.GetComponent<Text>().text);
    }
}
