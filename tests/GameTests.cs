/*
 * xUnit tests that build scene objects by hand, fill private serialized fields by reflection, and
 * call Start, Update and OnDrawGizmosSelected by name through SendMessage. Standard output and
 * error both go to one StringWriter per test, so a test can compare the exact printed text.
 * Console commands run through the static SDebugConsoleCmds.Run after the constructor has started
 * a LegencyDebugCmds. Service counters and debug flags are static and outlive each test, so tests
 * that check them read the old value first.
 */
using System;
using System.IO;
using System.Reflection;
using BasicSSAO;
using SF;
using Undying;
using Undying.Service;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Rendering.Universal;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static SF.SDebugConsoleCmds;

public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this log starts empty every time.
    /// </summary>
    readonly StringWriter log = new();

    public GameTests()
    {
        Console.SetOut(log);
        Console.SetError(log);
        new GameObject().AddComponent<LegencyDebugCmds>().gameObject.SendMessage("Start");
    }

    /// <summary>
    /// Returns the value so a field can be filled and the object kept in one expression.
    /// </summary>
    static T Set<T>(object target, string field, T value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        return value;
    }

    [Fact]
    public void GraphicProfilerTogglesApplySettings()
    {
        var panel = new GameObject();
        var profiler = panel.AddComponent<GraphicProfiler>();
        var cameraData = Set(profiler, "theCamera", new GameObject().AddComponent<Camera>()).gameObject.AddComponent<UniversalAdditionalCameraData>();
        var ssao = Set(profiler, "ssaoSettings", ScriptableObject.CreateInstance<BasicSSAOSettings>());
        var pipeline = Set(profiler, "pipelineAsset", ScriptableObject.CreateInstance<UniversalRenderPipelineAsset>());
        var names = new[] { "postProcessingToggle", "ssaoToggle", "R720P", "R1080P", "antiAliasing8x" };
        var toggles = Array.ConvertAll(names, name => Set(profiler, name, panel.AddComponent<Toggle>()));
        // Flipping always changes isOn, so each click fires onValueChanged.
        void Click(string name) => toggles[Array.IndexOf(names, name)].isOn ^= true;
        panel.SendMessage("Start");
        Assert.Equal((false, 1), (ssao.EffectEnabled, pipeline.msaaSampleCount));

        Click("postProcessingToggle");
        Click("postProcessingToggle");
        Click("ssaoToggle");
        Assert.Equal((true, false), (cameraData.renderPostProcessing, ssao.EffectEnabled));
        Click("R1080P");
        Assert.Equal((1920, 1080, true), (Screen.width, Screen.height, Screen.fullScreen));
        Click("R1080P");
        Click("R720P");
        Assert.Equal(1920, Screen.width);
        Click("R720P");
        Assert.Equal(720, Screen.height);
        Click("antiAliasing8x");
        Assert.Equal(1, pipeline.msaaSampleCount);
        Click("antiAliasing8x");
        Assert.Equal(8, pipeline.msaaSampleCount);
    }

    [Fact]
    public void CodyAIDebuggerKeepsDrawingTheLastPathWhileDebugIsOn()
    {
        var cody = new GameObject();
        var agent = cody.AddComponent<NavMeshAgent>();
        var debugger = cody.AddComponent<CodyAIDebugger>();
        Set(debugger, "debug", true);
        cody.SendMessage("Start");
        // Three corners give two segments. After the path is cleared and another Update runs, the
        // drawing still shows the first path, and the call with debug off adds nothing.
        agent.path = new NavMeshPath { corners = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(1, 0, 2) } };
        cody.SendMessage("Update");
        agent.path = null;
        cody.SendMessage("Update");
        cody.SendMessage("OnDrawGizmosSelected");
        Set(debugger, "debug", false);
        cody.SendMessage("OnDrawGizmosSelected");
        Assert.Equal("Gizmos.DrawLine (0, 0, 0) (1, 0, 0)\nGizmos.DrawLine (1, 0, 0) (1, 0, 2)\n", log.ToString());
    }

    [Fact]
    public void CheatAddItemHandsBackItsItem()
    {
        var asset = ScriptableObject.CreateInstance<CheatAddItem>();
        // Assert.Same requires the very object set into the private item field.
        Assert.Same(Set(asset, "item", ScriptableObject.CreateInstance<Undying.Item.Item>()), asset.ItemDatabase);
    }

    [Fact]
    public void SeveralStartsRegisterOnceAndAddExpRaisesEachAbility()
    {
        new GameObject().AddComponent<LegencyDebugCmds>().gameObject.SendMessage("Start");
        // Start has now run twice; if it had registered the commands twice, Run would call "add
        // exp" in both sets and each slot would rise by 10, not 5.
        var before = (int[])CodyService.CodyExp.Clone();
        Run("add exp 5");
        Assert.Equal(new[] { before[0] + 5, before[1] + 5, before[2] + 5 }, CodyService.CodyExp);
    }

    [Fact]
    public void ChangeSceneLoadsTheScene()
    {
        Run("change scene Town");
        // The stub's LoadScene prints its line before the other expected line.
        Assert.Equal(("Town", "LoadScene Town\n切换场景\n"), (SceneManager.loadedScene, log.ToString()));
    }

    [Fact]
    public void GunLineFlipsItsFlagAndBack()
    {
        bool before = SDebugFlags.Instance.GetFlag("GunLineVisible", false);
        Run("gun line");
        Assert.Equal(!before, SDebugFlags.Instance.GetFlag("GunLineVisible", false));
        Run("gun line");
        Assert.Equal(before, SDebugFlags.Instance.GetFlag("GunLineVisible", false));
    }

    [Fact]
    public void PassTimePassesHoursOnlyWithOneArgument()
    {
        ulong before = TimeService.TotalHours;
        Run("pass time 1 5");
        Run("pass time 2 3");
        // Only the first two lines add hours, 5 + 3 = 8; the other two return -1.
        Assert.Equal((-1, -1), (Run("pass time 1"), Run("pass time 2 1 2")));
        Assert.Contains("错误的参数数量", log.ToString());
        Assert.Equal(before + 8, TimeService.TotalHours);
    }

    [Fact]
    public void LanguageSwitchesOnlyForKnownNumbers()
    {
        // 0 and 1 are the enum positions of SimplifiedChinese and English; 7 is expected to leave
        // English set.
        Run("language 0");
        Assert.Equal(GameLanguage.SimplifiedChinese, LanguageService.CurrentLanguage);
        Run("language 1");
        Run("language 7");
        Assert.Equal(GameLanguage.English, LanguageService.CurrentLanguage);
    }

    [Fact]
    public void AddItemAddsToTheTeamInventoryButNotZero()
    {
        Run("add item sword 2");
        Run("add item sword 3");
        // 2 + 3 = 5, and the zero-count line is expected to add nothing, as TryReceiveTeamItem
        // refuses counts below 1.
        Run("add item sword 0");
        Assert.Equal(5, InventoryService.TeamItems["sword"]);
    }
}
