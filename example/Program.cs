// The start: plays Unity's part for one scene. It builds the scene from GameObjects with the scripts' components,
// wires their fields as the scene would, sends Awake and OnEnable (AddComponent) and Start (SendMessage),
// then plays one turn through the scripts' own public calls and prints what each step shows.
// Usage: dotnet run --project example [-- DRIVE_SHARE_LINK]
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Make sends Awake at once, so GameController.instance already points here before any other script
// is made or started.
GameController game = Scene.Make<GameController>();
// Index 0 caps ice rounds. The board test expects AddIceRound(5) with this limit of 3 to stop at
// 3, which is what the frozen count below prints.
game.cellSkills = new int[] { 3, 1, 1, 1, 1 };
// There is one shield sprite for each of Ice to Dark, because GetBlockSprite indexes by
// (int)CellAttributes.
game.blockSprites = Scene.Blanks(5);
K_AudioManager audioManager = Scene.Make<K_AudioManager>();
// K_AudioManager.Play looks clips up by eAudio value, so index 0 is the Block sound.
audioManager.clips = new AudioClip[] { new AudioClip() };
CameraCtrl cameraCtrl = Scene.Make<CameraCtrl>();
ComboCtrl combo = Scene.Make<ComboCtrl>();
// Digit sprite i stands for the digit i, because SetText indexes numberSprites by text[i] - '0'.
Sprite[] digits = Scene.Blanks(10);
combo.comboText.numberSprites = digits;
// With two renderers, at most two digits of the combo count can show.
combo.comboText.spriteRenderers = new SpriteRenderer[] { Scene.Make<SpriteRenderer>(), Scene.Make<SpriteRenderer>() };
BattleData battleData = Scene.Make<BattleData>();
// StageVictory reports when stageIndex is one below the stage value of 10, so 9 is exactly enough.
battleData.stageIndex = 9;
TestGPGCtrl testPanel = Scene.Make<TestGPGCtrl>();
Transform[] points = Enumerable.Range(0, 4).Select(i => new GameObject().transform).ToArray();
CellCtrl[] beads = points.Select(point => Scene.Make<CellCtrl>()).ToArray();
CancerCellNormal normal = Scene.Make<CancerCellNormal>();
CancerCellTreatment treatment = Scene.Make<CancerCellTreatment>();
CancerCellDefense defense = Scene.Make<CancerCellDefense>();
// Make leaves the block active, so it is turned off here and a blocked hit shows by turning it
// back on.
defense.block.SetActive(false);
K_VersionCtrl versionCtrl = null;
// The version check downloads in its Start, so it is built only when a share link is passed.
if (args.Length > 0) {
    versionCtrl = Scene.Make<K_VersionCtrl>();
    versionCtrl.versionPanel.SetActive(false);
    versionCtrl.googleDriveShareLink = args[0];
}
// This loops over a copy, so the list may grow while Start runs; Start reaches each object only
// after all are made and wired.
foreach (GameObject go in Scene.gameObjects.ToArray()) {
    go.SendMessage("Start");
}
// The test panel is expected to have removed itself already during Make.
Console.WriteLine($"test panel removed: {testPanel.gameObject.isDestroyed}");

for (int i = 0; i < beads.Length; i++) {
    points[i].position = new Vector3(i, 0, 0);
    // (CellAttributes)i gives Ice, Fire, Wood and Light for i from 0 to 3.
    beads[i].SetCell(i, points[i], new Sprite(), (CellAttributes)i);
}
normal.SetCancerCell(0, 1200);
treatment.SetCancerCell(1, 1000);
defense.SetCancerCell(2, 1500);
// treatmentCount is static, and it rises with each treatment cell shown.
Console.WriteLine($"beads: {string.Join(", ", beads.Select(bead => bead.cellAttributes))}; hp {normal.hp}, {treatment.hp}, {defense.hp}; treatment cells {CancerCellTreatment.treatmentCount}");

AchievementCtrl achievementCtrl = new AchievementCtrl();
// Wood is judged between WoodStart and WoodEnd, so the treatment cell is handed in before the
// attacks that kill it.
achievementCtrl.WoodStart(treatment);
// Beads 2 and 3 become enemy and friend, so only beads 0 (Ice) and 1 (Fire) attack below.
beads[2].SetStatus(BeadStatus.Enemy);
beads[3].SetFriend(new Sprite());
Console.WriteLine($"beads 2 and 3: {beads[2].anim.playedState}, {beads[3].anim.playedState}");
foreach (CellCtrl bead in beads.Take(2)) {
    bead.Select();
    bead.SetStatus(BeadStatus.Attack);
    treatment.Injure(bead.cellAttributes, 500);
    // Defense loses 500 unless the attack's attribute is its shield's, which the printed block
    // flag tells.
    defense.Injure(bead.cellAttributes, 500);
    // The first Run shows nothing and the second shows the count, so two attacks end with the
    // digits 2.
    combo.Run();
    cameraCtrl.Play();
    Console.WriteLine($"{bead.cellAttributes} attack: treatment {treatment.hp}, defense {defense.hp} (blocked {defense.block.activeSelf}), camera {cameraCtrl.anim.playedState}");
}
Console.WriteLine($"combo {combo.anim.playedState}: digits {string.Join("", combo.comboText.spriteRenderers.Where(r => r.gameObject.activeSelf).Select(r => Array.IndexOf(digits, r.sprite)))}");
normal.AddIceRound(5);
normal.Treatment(300);
normal.Split();
// hp / 2 is read after the healing, so the split cell keeps half of the healed hp.
normal.SplitEnd(normal.hp / 2);
Console.WriteLine($"normal: frozen {normal.iceText.text} rounds, healed and split to hp {normal.hp}");
treatment.Death();
// Death only plays the animation, while Anim_Death, its end, hides the cell and lowers the
// treatment count.
treatment.Anim_Death();
Console.WriteLine($"treatment dead {treatment.isDeath}; treatment cells {CancerCellTreatment.treatmentCount}");

// The achievement checks take an ArrayList of cells.
ArrayList cancerCells = new ArrayList { normal, treatment, defense };
achievementCtrl.Ice(cancerCells);
achievementCtrl.Fire(cancerCells);
achievementCtrl.WoodEnd();
achievementCtrl.Light(cancerCells);
achievementCtrl.Dark(5, treatment);
achievementCtrl.StageVictory();
// BattleData.mode stays at its default, Classic, whose threshold is 30, so 12 wins fall short.
achievementCtrl.EndlessVictory(12);
Console.WriteLine($"achievements reported: {string.Join(", ", Social.reportedProgress.Keys)}");

// Bead 2 moves to point 0, so its x prints as 0.
beads[2].UpdatePoint(0, points[0]);
combo.Close();
Console.WriteLine($"bead 2 moved to x {beads[2].transform.position.x}; combo {combo.anim.playedState}");
if (versionCtrl != null) {
    Console.WriteLine($"version: update panel shown {versionCtrl.versionPanel.activeSelf}");
}

/// <summary>
/// Stands in for the scene file: it builds GameObjects, gives them components and fills their
/// fields, and it keeps the list that the start sends Start to.
/// </summary>
public static class Scene {
    /// <summary>
    /// Every GameObject made for the scene, for sending Start.
    /// </summary>
    public static readonly List<GameObject> gameObjects = new List<GameObject>();

    /// <summary>
    /// Blank placeholder sprites for the art the scene would hold.
    /// </summary>
    public static Sprite[] Blanks(int count) {
        return Enumerable.Range(0, count).Select(i => new Sprite()).ToArray();
    }

    /// <summary>
    /// Adds the component to a new GameObject and gives each of its empty GameObject and component fields one of its own.
    /// </summary>
    public static T Make<T>() where T : Component, new() {
        GameObject go = new GameObject();
        // Only GameObjects made here are listed, so the bare GameObjects given to fields never
        // receive Start.
        gameObjects.Add(go);
        // Awake and OnEnable run inside AddComponent, before the loop below fills the fields.
        T component = go.AddComponent<T>();
        // Only public instance fields are filled; other fields keep whatever Awake set.
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public)) {
            if (field.FieldType == typeof(GameObject)) {
                field.SetValue(component, new GameObject());
            }
            else if (field.FieldType.IsSubclassOf(typeof(Component)) && field.FieldType != typeof(Transform)) {
                // The field's type is known only at run time, so Make is closed over it by
                // reflection; the new component gets its own GameObject and is listed too.
                field.SetValue(component, typeof(Scene).GetMethod("Make").MakeGenericMethod(field.FieldType).Invoke(null, null));
            }
        }
        return component;
    }
}
