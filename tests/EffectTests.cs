/*
 * Checks the CFX effect helpers: a looped effect stopped after its duration and then removed or
 * deactivated once its particles die, a parent removed after its last child goes,
 * CFX_ShurikenThreadFix turning emission back on a frame after enabling, and the demo mover and
 * orbiting camera. Objects are built inactive with Scenes.Make and activated only after their
 * fields are set, so start-up code sees the set values.
 */
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Effect_StopsAfterItsDurationAndGoesOnceItsParticlesAreDead(bool onlyDeactivate)
    {
        GameObject effect = Scenes.Make("Effect", null, false);
        Scenes.Make("Sparks", effect, true).AddComponent<ParticleSystem>();
        effect.AddComponent<CFX3_AutoStopLoopedEffect>().effectDuration = 1;
        CFX3_Demo_Translate mover = effect.AddComponent<CFX3_Demo_Translate>();
        effect.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = onlyDeactivate;
        effect.SetActive(true);
        // With effectDuration 1, the particles are still alive and the mover enabled at 0.95 s,
        // and both are off by 1.05 s.
        Engine.Run(0.95f);
        Assert.Equal((true, true), (effect.GetComponent<ParticleSystem>().IsAlive(true), mover.enabled));
        Engine.Run(0.1f);
        Assert.Equal((false, false), (effect.GetComponent<ParticleSystem>().IsAlive(true), mover.enabled));
        // By 1.55 s the object can no longer be found by name, whether it was destroyed or only
        // deactivated.
        Engine.Run(0.5f);
        Assert.Null(GameObject.Find("Effect"));

        // Reactivating tells the two cases apart: a deactivated object comes back, while a
        // destroyed one stays gone.
        effect.SetActive(true);
        Assert.Equal(onlyDeactivate, GameObject.Find("Effect") != null);
    }

    [Fact]
    public void Effect_HolderWithNoChildrenGoesAndTheThreadFixRestartsEmissionAFrameAfterEnabling()
    {
        GameObject holder = Scenes.Make("Holder", null, false);
        GameObject effect = Scenes.Make("Effect", holder, true);
        ParticleSystem sparks = effect.AddComponent<ParticleSystem>();
        effect.AddComponent<CFX_ShurikenThreadFix>();
        holder.AddComponent<CFX_AutodestructWhenNoChildren>();
        // Emission is stopped before activation, so the check after the step shows it was turned
        // back on one frame after enabling, not at enabling.
        sparks.Stop(true);
        holder.SetActive(true);
        Assert.False(sparks.enableEmission);
        Engine.Step(Frame);
        Assert.Equal((true, true), (sparks.enableEmission, sparks.IsAlive(false)));

        GameObject.Destroy(effect);
        // The holder lasts through the frame in which its only child is destroyed and is gone one
        // frame later.
        Engine.Step(Frame);
        Assert.NotNull(GameObject.Find("Holder"));
        Engine.Step(Frame);
        Assert.Null(GameObject.Find("Holder"));
    }

    [Fact]
    public void DemoMotion_MoverSpinsToARandomAngleAndMovesAlongItsAxis_CameraOrbitsWhileAllowed()
    {
        CFX3_Demo_Translate mover = Scenes.Make("Mover", null, true).AddComponent<CFX3_Demo_Translate>();
        CFX3_Demo_Translate other = Scenes.Make("Mover", null, true).AddComponent<CFX3_Demo_Translate>();
        GameObject camera = Scenes.Make("Camera", null, false, new Vector3(15, 0, 0));
        camera.AddComponent<CFX_Demo_RotateCamera>().rotationCenter = Scenes.Make("Centre", null, true, new Vector3(5, 0, 0)).transform;
        camera.SetActive(true);
        Engine.Run(1);
        Assert.NotEqual(mover.transform.rotation, other.transform.rotation);
        // The two movers end with different rotations while each faces +z, so the random angle
        // turns them about their forward axis; one second of travel puts the mover at z 30.
        Assert.Equal(1f, mover.transform.forward.z, 4);
        Assert.Equal(30f, mover.transform.position.z, 3);
        // The camera starts at x 15 around a centre at x 5, a radius of 10; after one second it is
        // at 5 + 10·cos 30° ≈ 13.66 and −10·sin 30° = −5, that is 30 degrees round.
        Assert.Equal((13.66f, -5f), ((float)System.Math.Round(camera.transform.position.x, 2), (float)System.Math.Round(camera.transform.position.z, 2)));

        // rotating is static, so it holds every camera; it is set back before the assert so that a
        // failing check cannot leave later tests with a frozen camera.
        CFX_Demo_RotateCamera.rotating = false;
        Vector3 held = camera.transform.position;
        Engine.Run(1);
        CFX_Demo_RotateCamera.rotating = true;
        Assert.Equal(held, camera.transform.position);
    }
}
