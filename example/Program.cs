// Host example doing the engine's part: builds the scene, starts the scripts, runs a frame per input line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using BasicSSAO;
using SF;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;

// Writes a non-public instance field by reflection; a name that matches no such field makes
// GetField return null and SetValue throw.
void Set(object target, string field, object value) => target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

var cameraObject = new GameObject();
cameraObject.AddComponent<UniversalAdditionalCameraData>().renderPostProcessing = true;
var panel = new GameObject();
var profiler = panel.AddComponent<GraphicProfiler>();
Set(profiler, "theCamera", cameraObject.AddComponent<Camera>());
// Each name becomes a Toggle on the panel, stored in the profiler field of that name; the
// dictionary lets "click NAME" find it again.
var toggles = new[] { "postProcessingToggle", "ssaoToggle", "R720P", "R1080P", "antiAliasing8x" }.ToDictionary(name => name, name => panel.AddComponent<Toggle>());
foreach (var (name, toggle) in toggles)
    Set(profiler, name, toggle);
Set(profiler, "ssaoSettings", ScriptableObject.CreateInstance<BasicSSAOSettings>());
Set(profiler, "pipelineAsset", ScriptableObject.CreateInstance<UniversalRenderPipelineAsset>());
var cody = new GameObject();
var agent = cody.AddComponent<NavMeshAgent>();
Set(cody.AddComponent<CodyAIDebugger>(), "debug", true);
var console = new GameObject();
console.AddComponent<LegencyDebugCmds>();

var scene = new[] { cameraObject, panel, cody, console };
// Start reaches every component once, in scene order, before input is read.
foreach (var o in scene)
    o.SendMessage("Start");
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // "path 0,0,0 1,0,2" builds a two-corner path from invariant-culture x,y,z words; an unknown
    // click name throws KeyNotFoundException, and an empty line goes on to Run.
    if (words.Length == 2 && words[0] == "click")
        toggles[words[1]].isOn ^= true;
    else if (words.FirstOrDefault() == "path")
        agent.path = new NavMeshPath { corners = words.Skip(1).Select(w => w.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray()).Select(p => new Vector3(p[0], p[1], p[2])).ToArray() };
    else if (line == "select")
        cody.SendMessage("OnDrawGizmosSelected");
    else
        SDebugConsoleCmds.Run(line);
    // Update runs after the command, making each input line one frame.
    foreach (var o in scene)
        o.SendMessage("Update");
}
