/*
 * Keeps the scene's custom reflection cubemap fed from a realtime ReflectionProbe with smooth
 * transitions. Every timerInterval seconds, once the probe's render into renderTextureTMP has
 * finished, Update copies it into one of two alternating textures and starts LerpCubeMap, which
 * blends the previous capture toward the new one into renderTextureCombined and copies the result
 * into cubemapCurrent for RenderSettings. SetResolution creates all these textures, so it runs in
 * Awake and again whenever the desired resolution changes. With reflections set to None the simple
 * cubemap is assigned instead.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Rendering;

[RequireComponent (typeof (ReflectionProbe))]
public class ReflectionProbeUpdater : MonoBehaviour
{
    /// <summary>
    /// Seconds between checks for a finished capture; a render still running at a check waits a
    /// whole further interval, because the timer is reset either way.
    /// </summary>
    [SerializeField]
    private float timerInterval = 1f;
    [SerializeField]
    private Color solidColor;

    [SerializeField]
    private Cubemap cubemapSimple;
    public GameObject reflectionSphere;

    [SerializeField]
    private Cubemap cubemapCurrent;

    [SerializeField]
    private RenderTexture renderTexture0;

    [SerializeField]
    private RenderTexture renderTexture1;

    [SerializeField]
    private RenderTexture renderTextureTMP;

    [SerializeField]
    private RenderTexture renderTextureCombined;
    /// <summary>
    /// Seconds the blend from the old capture to the new one takes.
    /// </summary>
    [SerializeField]
    private float lerpCubeTime = 1f;

    private ReflectionProbe probe;
    private Coroutine lerpCoroutine;
    /// <summary>
    /// -1 means no render has been requested yet, so the next enabled Update starts the first
    /// capture.
    /// </summary>
    private int probeRenderID = -1;
    private int renderTextureIndex;
    private float timer;

    private void Awake ()
    {
        this.probe = base.GetComponent<ReflectionProbe> ();
        this.SetResolution (SkyManager.DesiredReflectionResolution);
    }

    private void OnDisable ()
    {
        this.StopLerpCoroutine ();
    }

    private void Update ()
    {
        // Forcing reflections off only halts a running blend; the last assigned cubemap and the
        // probe state are kept.
        if (Cheat.ForceReflectionsOff) {
            if (this.lerpCoroutine != null) {
                base.StopCoroutine (this.lerpCoroutine);
                this.lerpCoroutine = null;
            }
        } else if (SkyManager.ReflectionMode != GraphicSettings.ReflectionMode.None) {
            int resolution = SkyManager.DesiredReflectionResolution;
            // Requested sizes below 8 are ignored here; a change rebuilds every texture,
            // discarding both stored captures.
            if (resolution >= 8 && this.probe.resolution != resolution) {
                this.SetResolution (resolution);
            }
            // With custom environment lighting the probe clears to solidColor instead of rendering
            // the sky.
            if (SkyManager.UsingCustomEnvironmentLight) {
                if (this.probe.clearFlags != ReflectionProbeClearFlags.SolidColor) {
                    this.probe.clearFlags = ReflectionProbeClearFlags.SolidColor;
                }
                this.probe.backgroundColor = this.solidColor;
            } else if (this.probe.clearFlags != ReflectionProbeClearFlags.Skybox) {
                this.probe.clearFlags = ReflectionProbeClearFlags.Skybox;
            }
            if (this.probe.enabled) {
                // Queried before the branch, so it reports on the render requested on an earlier
                // frame.
                bool finishedRendering = this.probe.IsFinishedRendering (this.probeRenderID);
                // First capture after start or after reflections were off: render into the
                // temporary texture and let a later interval pick it up.
                if (this.probeRenderID == -1) {
                    this.renderTextureIndex = 0;
                    this.probeRenderID = this.probe.RenderProbe (this.renderTextureTMP);
                } else {
                    this.timer += Time.deltaTime;
                    if (this.timer >= this.timerInterval) {
                        this.timer = 0f;
                        if (finishedRendering && this.probeRenderID != 0) {
                            this.probeRenderID = 0;
                            // Index 0 writes renderTexture0 and 1 writes renderTexture1; the other
                            // texture still holds the previous capture.
                            RenderTexture to = (this.renderTextureIndex != 0) ? this.renderTexture1 : this.renderTexture0;
                            Graphics.CopyTexture (this.renderTextureTMP, to);
                            // StartCoroutine runs LerpCubeMap up to its first yield at once, so it
                            // reads renderTextureIndex before the increment below and takes this
                            // new texture as its end.
                            this.RenderCubeMap ();
                            ExtensionMethods.IncrementCycle (ref this.renderTextureIndex, 1, 0, 1);
                            this.probeRenderID = this.probe.RenderProbe (this.renderTextureTMP);
                        }
                    }
                }
            }
        } else {
            // Reset so the first capture is redone when reflections come back.
            this.probeRenderID = -1;
            if (this.lerpCoroutine != null) {
                base.StopCoroutine (this.lerpCoroutine);
                this.lerpCoroutine = null;
            }
            if (RenderSettings.customReflection != this.cubemapSimple) {
                RenderSettings.customReflection = this.cubemapSimple;
            }
        }
    }

    /// <summary>
    /// Sizes below 8 are raised to 8. Creates four mipmapped, bilinear, clamped cube render
    /// textures and a mipmapped cubemap at that size, and sets the probe to match.
    /// </summary>
    private void SetResolution (int resolution)
    {
        if (resolution < 8) {
            resolution = 8;
        }
        this.renderTexture0 = new RenderTexture (resolution, resolution, 24, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
        this.renderTexture0.dimension = TextureDimension.Cube;
        this.renderTexture0.antiAliasing = 1;
        this.renderTexture0.useMipMap = true;
        this.renderTexture0.autoGenerateMips = true;
        this.renderTexture0.useDynamicScale = false;
        this.renderTexture0.wrapMode = TextureWrapMode.Clamp;
        this.renderTexture0.filterMode = FilterMode.Bilinear;
        this.renderTexture0.anisoLevel = 0;
        this.renderTexture1 = new RenderTexture (resolution, resolution, 24, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
        this.renderTexture1.dimension = TextureDimension.Cube;
        this.renderTexture1.antiAliasing = 1;
        this.renderTexture1.useMipMap = true;
        this.renderTexture1.autoGenerateMips = true;
        this.renderTexture1.useDynamicScale = false;
        this.renderTexture1.wrapMode = TextureWrapMode.Clamp;
        this.renderTexture1.filterMode = FilterMode.Bilinear;
        this.renderTexture1.anisoLevel = 0;
        this.renderTextureTMP = new RenderTexture (resolution, resolution, 24, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
        this.renderTextureTMP.dimension = TextureDimension.Cube;
        this.renderTextureTMP.antiAliasing = 1;
        this.renderTextureTMP.useMipMap = true;
        this.renderTextureTMP.autoGenerateMips = true;
        this.renderTextureTMP.useDynamicScale = false;
        this.renderTextureTMP.wrapMode = TextureWrapMode.Clamp;
        this.renderTextureTMP.filterMode = FilterMode.Bilinear;
        this.renderTextureTMP.anisoLevel = 0;
        this.renderTextureCombined = new RenderTexture (resolution, resolution, 24, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
        this.renderTextureCombined.dimension = TextureDimension.Cube;
        this.renderTextureCombined.antiAliasing = 1;
        this.renderTextureCombined.useMipMap = true;
        this.renderTextureCombined.autoGenerateMips = true;
        this.renderTextureCombined.useDynamicScale = false;
        this.renderTextureCombined.wrapMode = TextureWrapMode.Clamp;
        this.renderTextureCombined.filterMode = FilterMode.Bilinear;
        this.renderTextureCombined.anisoLevel = 0;
        this.probe.resolution = resolution;
        this.cubemapCurrent = new Cubemap (resolution, TextureFormat.RGBA32, true);
    }

    private void RenderCubeMap ()
    {
        // A running blend is stopped first so two never write cubemapCurrent at once.
        this.StopLerpCoroutine ();
        this.lerpCoroutine = base.StartCoroutine (this.LerpCubeMap ());
    }

    private IEnumerator LerpCubeMap ()
    {
        float startTime = Time.time;
        // Index 0 blends renderTexture1 into renderTexture0, index 1 blends renderTexture0 into
        // renderTexture1: always previous capture toward newest.
        RenderTexture startTexture = (this.renderTextureIndex == 1) ? this.renderTexture0 : this.renderTexture1;
        RenderTexture endTexture = (this.renderTextureIndex != 0) ? this.renderTexture1 : this.renderTexture0;
        float normalizedTime = 0f;
        while (normalizedTime <= 1f) {
            // Example: lerpCubeTime 1 with 0.25 s elapsed gives 0.25, a quarter of the way to the
            // new capture.
            normalizedTime = Mathf.Clamp01 ((Time.time - startTime) / this.lerpCubeTime);
            ReflectionProbe.BlendCubemap (startTexture, endTexture, normalizedTime, this.renderTextureCombined);
            Graphics.CopyTexture (this.renderTextureCombined, this.cubemapCurrent);
            RenderSettings.customReflection = this.cubemapCurrent;
            // Clamp01 yields exactly 1 once lerpCubeTime has elapsed, so the loop ends after that
            // frame's copy.
            if (normalizedTime == 1f) {
                break;
            }
            yield return null;
        }
        yield break;
    }

    private void StopLerpCoroutine ()
    {
        if (this.lerpCoroutine != null) {
            base.StopCoroutine (this.lerpCoroutine);
            this.lerpCoroutine = null;
        }
    }
}
