/*
 * Checks how four small game components behave over time. Each one is built on a fresh GameObject,
 * and Frames is called so that Start and Update run. Enabling, disabling and destroying happen
 * directly on the objects.
 */
using UnityEngine;
using Xunit;

public class ComponentTests : GameFixture
{
    /// <summary>
    /// Counts calls to the two hooks so the test can check when Repeater makes them.
    /// </summary>
    private class CountingRepeater : Repeater
    {
        public int inits;
        public int disposes;
        protected override void _Init() { inits++; }
        protected override void _Dispose() { disposes++; }
    }

    [Fact]
    public void RepeaterInitsOnStartThenOnEachEnableAndDisposesOnDisable()
    {
        CountingRepeater repeater = new GameObject("list").AddComponent<CountingRepeater>();
        // One frame lets Start run, which gives the first init.
        Frames(1);
        Assert.Equal(1, repeater.inits);
        repeater.gameObject.SetActive(false);
        // Disabling calls the dispose hook at once, with no frame in between.
        Assert.Equal(1, repeater.disposes);
        repeater.gameObject.SetActive(true);
        Assert.Equal(2, repeater.inits);
        // Destroy takes effect at the end of the frame, so the second dispose is checked after one
        // more frame.
        Object.Destroy(repeater);
        Frames(1);
        Assert.Equal(2, repeater.disposes);
    }

    [Fact]
    public void ShadowRoundLeavesItsParentAndFollowsItsTargetOnTheGround()
    {
        GameObject hero = new GameObject("hero");
        ShadowRound shadow = new GameObject("shadow").AddComponent<ShadowRound>();
        shadow.transform.parent = hero.transform;
        shadow.target = hero.transform;
        Frames(1);
        // After its first frame the shadow is unparented, yet it still tracks the target's x and z
        // with y held at 0. For example, (3, 5, 2) gives (3, 0, 2).
        Assert.Null(shadow.transform.parent);
        hero.transform.position = new Vector3(3, 5, 2);
        Frames(1);
        Assert.Equal(new Vector3(3, 0, 2), shadow.transform.position);
    }

    [Fact]
    public void WindowAutoYawTurnsTowardsTheScreenEdgeAndFlattensWhenDisabled()
    {
        new GameObject("UICamera").AddComponent<Camera>();
        WindowAutoYaw yaw = new GameObject("window").AddComponent<WindowAutoYaw>();
        // Three quarters across the view: half way to the edge gives half of yawAmount.
        yaw.transform.position = new Vector3(0.75f, 0, 0);
        Frames(1);
        // Half of yawAmount is 10 here, which makes yawAmount 20. The check allows three decimal
        // places.
        Assert.Equal(10f, yaw.transform.localRotation.eulerAngles.y, 3);
        yaw.enabled = false;
        // Disabling resets the yaw at once, with no frame.
        Assert.Equal(0f, yaw.transform.localRotation.eulerAngles.y);
    }

    [Fact]
    public void ArtModelExtPutsItsTextureOnItsOwnMaterial()
    {
        GameObject model = new GameObject("model");
        // The texture is set while the object is inactive, so the component takes effect when the
        // object is activated.
        model.SetActive(false);
        ArtModelExt art = model.AddComponent<ArtModelExt>();
        art.texture = new Texture2D(4, 4);
        model.SetActive(true);
        // Renderer.material returns the renderer's own material instance, and that instance is the
        // one that must hold the texture.
        Assert.Same(art.texture, model.GetComponent<Renderer>().material.mainTexture);
    }
}
