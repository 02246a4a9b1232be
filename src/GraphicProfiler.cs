/*
 * Wires UI toggles to live graphics settings for comparing render cost: camera post-processing, an
 * SSAO effect flag, screen resolution and the pipeline's MSAA sample count. Start sets each
 * toggle's starting state, then attaches the handlers that apply the changes.
 */
using UnityEngine;
using UnityEngine.UI;
using BasicSSAO;
using UnityEngine.Rendering.Universal;

public class GraphicProfiler : MonoBehaviour
{
    [SerializeField] Camera theCamera;

    [SerializeField] Toggle postProcessingToggle;

    [SerializeField] Toggle ssaoToggle;
    [SerializeField] BasicSSAOSettings ssaoSettings;

    [SerializeField] Toggle R720P, R1080P;
    [SerializeField] Toggle antiAliasing8x;
    [SerializeField] UniversalRenderPipelineAsset pipelineAsset;

    private void Start()
    {
        // Each toggle's state is set before its listener is attached, so these starting values
        // fire no handler and the camera and pipeline keep whatever settings they already had.
        postProcessingToggle.isOn = true;
        postProcessingToggle.onValueChanged.AddListener(TogglePostProcessing);
        ssaoToggle.isOn = true;
        ssaoToggle.onValueChanged.AddListener(ToggleSSAO);
        R720P.isOn = true;
        R1080P.isOn = false;

        // Only a switch to on applies a resolution; unchecking a toggle changes nothing, so if
        // both are off the last resolution stays.
        R720P.onValueChanged.AddListener((v) => 
        {
            if (v)
                SetResolution(1280, 720);
        });
        R1080P.onValueChanged.AddListener((v) =>
        {
            if (v)
                SetResolution(1920, 1080);
        });

        antiAliasing8x.isOn = true;
        antiAliasing8x.onValueChanged.AddListener(ToggleAntiAliasing);
    }

    public void TogglePostProcessing(bool value)
    {
        Debug.Log("PostProcessing " + (value?"On":"off"));
        theCamera.GetComponent<UniversalAdditionalCameraData>().renderPostProcessing = value;
    }

    public void ToggleSSAO(bool value)
    {
        Debug.Log("SSAO " + (value ? "On" : "off"));
        ssaoSettings.EffectEnabled = value;
    }

    public void SetResolution(int width, int height)
    {
        Debug.Log($"设置分辨率为:{width}x{height}");
        // The third argument always requests fullscreen, whichever resolution is chosen.
        Screen.SetResolution(width, height, true);
    }

    public void ToggleAntiAliasing(bool value)
    {
        Debug.Log("抗锯齿8x " + (value ? "On" : "off"));
        // Off drops to one sample per pixel, which turns multisampling off rather than lowering it
        // to a middle step.
        if (value)
        {
            // This writes to the pipeline asset itself, so every camera that renders with it is
            // affected, not just theCamera.
            pipelineAsset.msaaSampleCount = 8;
        }
        else
        {
            pipelineAsset.msaaSampleCount = 1;
        }
    }

}
