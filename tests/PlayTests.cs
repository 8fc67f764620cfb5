/*
 * Plays parts of the game frame by frame: the cat catching rats, its attack, rats waking and
 * walking to food, food being eaten, the dog's attack, drinking milk, the cat's two gauges and
 * hint pickups. Most tests load a real level with Level(n) and then place or add objects by hand,
 * while the rest build a small scene through Scene so only the scripts under test run. Rats made
 * with Rat have Animals_AI switched off, so they stay where they are put. Results are read from
 * active flags, playing animation names, Text values and printed lines.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void Catch_CountsTheRatKillsItHoldsTheTimerAndOpensTheExit()
    {
        GameManager1 game = Level(1);
        GameObject cat = Cat(), rat = GameObject.FindWithTag("Rat");
        Text caught = GameObject.Find("RatsDead").GetComponent<Text>();
        // timebar is set low so that the refill to 40 on a kill is visible.
        cat.GetComponent<time>().timebar = 10;
        // Standing on the rat catches nothing, and the count stays 0 until the attack button is
        // used.
        cat.transform.position = rat.transform.position;
        Engine.Run(0.1f);
        Assert.Equal("0", caught.text);

        // The attack prints Rat Catch once, stops the rat's AI and agent and plays its die
        // animation, refills timebar to 40, shows Exit and the catch scene (the cat's first
        // child), and hides the joystick.
        cat.GetComponent<Attack>().FireButton();
        Engine.Step(Frame);
        Assert.Equal(1, Printed("Rat Catch"));
        Assert.Equal((false, false, true), (rat.GetComponent<Animals_AI>().enabled, rat.GetComponent<NavMeshAgent>().enabled, rat.GetComponent<Animation>().IsPlaying("die")));
        Assert.Equal(40f, cat.GetComponent<time>().timebar);
        Assert.NotNull(GameObject.Find("Exit"));
        Assert.Equal((false, true), (game.Joystick.activeSelf, cat.transform.GetChild(0).gameObject.activeSelf));
        // The countdown text stays the same while the catch scene plays, and the count shows 1 by
        // 2.9 s.
        string timer = game.TimerTxt.text;
        Engine.Run(2.9f);
        Assert.Equal((timer, "1"), (game.TimerTxt.text, caught.text));

        // About 3 s after the catch the joystick returns and the catch scene hides, and the rat
        // object lasts about 2 s more before it is gone.
        Engine.Run(0.2f);
        Assert.Equal((true, false), (game.Joystick.activeSelf, cat.transform.GetChild(0).gameObject.activeSelf));
        Assert.NotNull(GameObject.FindWithTag("Rat"));
        Engine.Run(2);
        Assert.Null(GameObject.FindWithTag("Rat"));
    }

    [Theory]
    [InlineData(3, 3)]
    [InlineData(5, 4)]
    [InlineData(8, 0)]
    public void Catch_EachLevelCountsItsCatchesAndItsLastOneOpensTheExit(int level, int catches)
    {
        Level(level);
        CatchRat catcher = Cat().GetComponent<CatchRat>();
        GameObject exit = Scenes.Make("Exit", null, false);
        // All five exit fields point at one inactive object, so whichever field the level uses,
        // the test sees the exit open.
        catcher.finalDest1 = catcher.finalDest3 = catcher.finalDest4 = catcher.finalDest5 = catcher.finalDest6 = exit;
        // The cat's collider is enabled by hand, as it is during an attack, so a rat placed on the
        // cat is caught.
        Cat().GetComponent<CapsuleCollider>().enabled = true;
        // Each touch places a new rat on the cat and runs two frames so the catch can register.
        Action touch = () => { Rat(Cat().transform.position); Engine.Run(2 * Frame); };
        // Level 3 opens its exit on the third catch and level 5 on the fourth; level 8, with 0,
        // runs no loop, and its one touch neither counts nor opens the exit.
        for (int i = 1; i < catches; i++) touch();
        Assert.False(exit.activeSelf);
        touch();
        Assert.Equal(catches > 0, exit.activeSelf);
        Assert.Equal(catches.ToString(), catcher.ratsdead.text);
    }

    [Fact]
    public void Catch_ACaughtRatCountsOnceAndEveryCatchScenePlaysItsAnimator()
    {
        Level(2);
        CatchRat catcher = Cat().GetComponent<CatchRat>();
        catcher.finalDest1 = Scenes.Make("Exit", null, false);
        Cat().GetComponent<CapsuleCollider>().enabled = true;
        GameObject rat = Rat(Cat().transform.position);
        Engine.Run(2 * Frame);
        // The same rat leaves and comes back during the catch, so the test can check that it
        // counts only once.
        rat.transform.position += new Vector3(9, 0, 0);
        Engine.Step(Frame);
        rat.transform.position = Cat().transform.position;
        Engine.Run(3.1f);
        // One rat touched twice counts once, so level 2's exit stays shut.
        Assert.Equal(("1", false), (catcher.ratsdead.text, catcher.finalDest1.activeSelf));

        Rat(Cat().transform.position);
        Engine.Run(2 * Frame);
        // A second rat brings the count to 2, which opens level 2's exit and enables the catch
        // scene's Animator.
        Assert.Equal(("2", true, true), (catcher.ratsdead.text, catcher.finalDest1.activeSelf, Cat().transform.GetChild(0).GetComponent<Animator>().enabled));
    }

    [Fact]
    public void AttackButton_PlaysTheAttackWithTheHitColliderOnAndControlOffFor1_3Seconds()
    {
        Level(1);
        Engine.Step(Frame);
        Cat().GetComponent<Attack>().FireButton();
        // The attack ends between 1.25 and 1.35 s: until then its animation plays, the hit
        // collider is on and DemoRpgCharaCS is off, and afterwards all three are reversed.
        Func<(bool, bool, bool)> state = () => (Cat().GetComponent<Animation>().IsPlaying("Cat_arm|attack"), Cat().GetComponent<CapsuleCollider>().enabled, Cat().GetComponent<DemoRpgCharaCS>().enabled);
        Engine.Run(1.25f);
        Assert.Equal((true, true, false), state());
        Engine.Run(0.1f);
        Assert.Equal((false, false, true), state());
    }

    [Theory]
    [InlineData(typeof(Animals_AI), typeof(Distance), "Pizza")]
    [InlineData(typeof(CakeEat), typeof(Distance1), "Cake")]
    [InlineData(typeof(EatCheese), typeof(Distance2), "Cheese")]
    [InlineData(typeof(ChocoAI), typeof(Distance3), "Choco")]
    public void Rat_WakesNearTheCatAndWalksToItsFoodToEat(Type walker, Type waker, string food)
    {
        GameObject rat = null, meal = null;
        Scene(() =>
        {
            // The cat starts 10 units from the rat, out of waking range.
            Scenes.Make("Cat", null, true, new Vector3(0, 0, -10)).tag = "Player";
            (meal = Scenes.Make(food, null, true, new Vector3(6, 0, 0))).tag = food;
            rat = Scenes.Make("Rat", null, true);
            rat.AddComponent<NavMeshAgent>();
            rat.AddComponent<Animation>();
            // dynamic lets walkAnim and attackAnims be set by name on whichever AI type the case
            // gives.
            dynamic ai = Add(rat, walker);
            // The AI starts disabled, and the waking script must enable it.
            ai.enabled = false;
            ai.walkAnim = new AnimationClip { name = "walk" };
            ai.attackAnims = new[] { new AnimationClip { name = "eat" } };
            Add(rat, waker);
        });
        Engine.Run(1);
        // At 10 units the rat has not moved after a second; at 3.9 units it starts walking, and
        // within seven more seconds it is eating within 2 units of the food.
        Assert.Equal(0f, rat.transform.position.x);
        Cat().transform.position = new Vector3(0, 0, -3.9f);
        Engine.Run(1);
        Assert.True(rat.GetComponent<Animation>().IsPlaying("walk"));
        Engine.Run(7);
        Assert.True(rat.GetComponent<Animation>().IsPlaying("eat"));
        Assert.True(Vector3.Distance(rat.transform.position, meal.transform.position) <= 2);
    }

    [Fact]
    public void Pizza_LosesSlicesWhileARatEatsAndTheLevelAt15Seconds()
    {
        GameManager1 game = Level(1);
        GameObject pizza = GameObject.FindWithTag("Pizza"), icon = Child("Canvas", "Pizza");
        GameObject[] slices = pizza.GetComponent<EatPizza>().Pizza;
        GameObject rat = Rat(pizza.transform.position);
        Engine.Run(2.1f);
        // After 2.1 s with a rat on the pizza the icon shows and the first slice is gone.
        Assert.Equal(new[] { true, false, true, true, true }, new[] { icon }.Concat(slices).Select(o => o.activeSelf));
        // At 14.9 s the level is still running, and by 15.1 s every slice is gone and the fail
        // panel shows.
        Engine.Run(12.8f);
        Assert.False(game.GameFail.activeSelf);
        Engine.Run(0.2f);
        Assert.Equal(new[] { false, false, false, false }, slices.Select(o => o.activeSelf));
        Assert.True(game.GameFail.activeSelf);
        // One more second confirms a single fail message and a single ad.
        Engine.Run(1);
        Assert.Equal((1, 1), (Printed("GameFail"), Printed(HeyzapInterstitial)));

        // A rat leaving the pizza hides the icon.
        rat.transform.position = Vector3.zero;
        Engine.Step(Frame);
        Assert.False(icon.activeSelf);
    }

    [Theory]
    [InlineData(typeof(CollideCake), "Cake")]
    [InlineData(typeof(CheeseCollide), "Cake")]
    [InlineData(typeof(ChocoEat), "Choco")]
    public void Food_LosesPiecesInTheirWindowsAndShowsTheFailPanelAfter40Seconds(Type eater, string icon)
    {
        GameObject[] pieces = null;
        GameObject rat = null;
        Scene(() =>
        {
            GameObject canvas = Scenes.Make("Canvas", null, true);
            foreach (string name in new[] { "Cake", "Choco", "Fail" }) Scenes.Make(name, canvas, false);
            GameObject food = Scenes.Make("Food", null, true);
            food.AddComponent<SphereCollider>();
            pieces = Enumerable.Range(0, 4).Select(i => Scenes.Make("Piece", food, true)).ToArray();
            // Each eater's only GameObject[] field receives the four pieces; Single throws if a
            // type has none or more than one.
            eater.GetFields().Single(f => f.FieldType == typeof(GameObject[])).SetValue(Add(food, eater), pieces);
            rat = Scenes.Make("Rat", null, true);
            rat.tag = "Rat";
            rat.AddComponent<CapsuleCollider>();
        });
        // With a rat on the food from the start, the first piece is gone at 2.1 s, the second by
        // 5.2 s and all four by 20.2 s, and the fail panel appears between 39.9 and 40.1 s.
        Engine.Run(2.1f);
        Assert.Equal(new[] { true, false, true, true, true }, new[] { Child("Canvas", icon) }.Concat(pieces).Select(o => o.activeSelf));
        Engine.Run(3.1f);
        Assert.Equal(new[] { false, false, true, true }, pieces.Select(o => o.activeSelf));
        Engine.Run(15);
        Assert.Equal(new[] { false, false, false, false }, pieces.Select(o => o.activeSelf));
        Engine.Run(19.7f);
        Assert.False(Child("Canvas", "Fail").activeSelf);
        Engine.Run(0.2f);
        Assert.True(Child("Canvas", "Fail").activeSelf);

        // Moving the rat off the food hides the icon.
        rat.transform.position = new Vector3(9, 0, 0);
        Engine.Step(Frame);
        Assert.False(Child("Canvas", icon).activeSelf);
    }

    [Fact]
    public void Dog_KillsThreeCatsWhenTheCatEntersAndTheLevelIsLost5_3SecondsLater()
    {
        GameManager1 game = Level(1);
        // The dog is built inactive so its fields are set before it starts.
        GameObject dog = Scenes.Make("Dog", null, false, new Vector3(-20, 0, 0));
        dog.AddComponent<Animation>();
        dog.AddComponent<SphereCollider>().isTrigger = true;
        Dogattack attack = dog.AddComponent<Dogattack>();
        attack.dog = dog;
        attack.joystick = game.Joystick;
        // The three kittens start with no parent, and the attack must parent them to the dog.
        attack.cats = Enumerable.Range(0, 3).Select(i => Scenes.Make("Kitten", null, true)).ToArray();
        foreach (GameObject kitten in attack.cats) kitten.AddComponent<Animation>();
        dog.SetActive(true);
        // A rat inside the dog's trigger starts no attack; only the cat does.
        Rat(dog.transform.position);
        Engine.Step(Frame);
        Assert.Equal((false, null, true), (dog.GetComponent<Animation>().IsPlaying("attack"), attack.cats[0].transform.parent, game.Joystick.activeSelf));
        // CatWithBody gives the cat a trigger collider so it enters the dog's trigger.
        CatWithBody().transform.position = dog.transform.position;
        Engine.Step(Frame);
        Assert.True(dog.GetComponent<Animation>().IsPlaying("attack"));
        Assert.All(attack.cats, kitten => Assert.Same(dog.transform, kitten.transform.parent));
        Assert.False(game.Joystick.activeSelf);

        // By 0.35 s every kitten plays its die animation and by 3.35 s the dog is idle; the fail
        // panel opens between 5.25 and 5.35 s after the cat came in.
        Engine.Run(0.35f);
        Assert.All(attack.cats, kitten => Assert.True(kitten.GetComponent<Animation>().IsPlaying("Cat_arm|die")));
        Engine.Run(3);
        Assert.True(dog.GetComponent<Animation>().IsPlaying("idle"));
        Engine.Run(1.9f);
        Assert.False(game.GameFail.activeSelf);
        Engine.Run(0.1f);
        Assert.True(game.GameFail.activeSelf);
    }

    [Fact]
    public void MilkUpstairs_RefillsTheCatsEnergy()
    {
        // Both milk stations run the same check and differ only in the seat the cat is moved to.
        Milk<DrinkingMilk>(new Vector3(2.325f, -0.006f, 8.03f));
    }

    [Fact]
    public void MilkDownStairs_RefillsTheCatsEnergy()
    {
        Milk<DrinkingMilkDownStairs>(new Vector3(-5.482836f, -4.087f, 25.239f));
    }

    void Milk<T>(Vector3 seat) where T : MonoBehaviour, new()
    {
        GameManager1 game = Level(1);
        GameObject cat = CatWithBody(), button = Scenes.Make("MilkButton", null, false);
        // The station is built inactive so milkButton, joystick and cat are set before it starts.
        GameObject station = Scenes.Make("Milk", null, false, new Vector3(30, 0, 0));
        station.AddComponent<SphereCollider>().isTrigger = true;
        Animator bowl = Scenes.Make("Bowl", station, true).AddComponent<Animator>();
        bowl.enabled = false;
        dynamic milk = station.AddComponent<T>();
        milk.milkButton = button;
        milk.joystick = game.Joystick;
        milk.cat = cat;
        station.SetActive(true);
        // Entering the station's trigger shows the milk button, and leaving it hides the button
        // again.
        cat.transform.position = station.transform.position;
        Engine.Step(Frame);
        Assert.True(button.activeSelf);
        cat.transform.position = Vector3.zero;
        Engine.Step(Frame);
        Assert.False(button.activeSelf);

        // milkenergy is set low so that the refill to 40 is visible.
        cat.GetComponent<time>().milkenergy = 3;
        milk.DrinkMilk();
        Assert.Equal(40f, cat.GetComponent<time>().milkenergy);
        Assert.True(cat.GetComponent<Animation>().IsPlaying("Cat_arm|eat"));
        // Drinking moves the cat to its station's fixed local seat and plays the eat animation,
        // while the joystick hides and the drinking scene (the cat's first child) shows.
        Assert.Equal(seat, cat.transform.localPosition);
        GameObject scene = cat.transform.GetChild(0).gameObject;
        Assert.Equal((false, true), (game.Joystick.activeSelf, scene.activeSelf));
        // About 4 s in, the scene's Animator stops and the bowl's starts; 2.5 s later control
        // returns, the scene hides with its Animator enabled again and the cat sits idle.
        Engine.Run(4.05f);
        Assert.Equal((false, true), (scene.GetComponent<Animator>().enabled, bowl.enabled));
        Engine.Run(2.5f);
        Assert.Equal((true, false, true), (game.Joystick.activeSelf, scene.activeSelf, scene.GetComponent<Animator>().enabled));
        Assert.True(cat.GetComponent<Animation>().IsPlaying("Cat_arm|sit_idle"));
    }

    [Theory]
    [InlineData("timebar")]
    [InlineData("milkenergy")]
    public void CatsTime_RunsDownAndLosesTheLevelAtZero(string gauge)
    {
        GameManager1 game = Level(1);
        time cat = Cat().GetComponent<time>();
        Engine.Run(1);
        // Both gauges start at 40 and lose about one per second.
        Assert.InRange((float)typeof(time).GetField(gauge).GetValue(cat), 38.9f, 39.1f);
        // Set to 0.5, the gauge runs out between 0.45 and 0.55 s, and that is when the level is
        // lost.
        typeof(time).GetField(gauge).SetValue(cat, 0.5f);
        Engine.Run(0.45f);
        Assert.False(game.GameFail.activeSelf);
        Engine.Run(0.1f);
        Assert.True(game.GameFail.activeSelf);
    }

    [Fact]
    public void Hints_PickupsCountAndUsingThemHidesTheButtonAtZero()
    {
        Level(1);
        GameObject button = Scenes.Make("HintButton", null, true);
        button.AddComponent<Button>().interactable = false;
        Text count = Scenes.Make("HintCount", null, true).AddComponent<Text>();
        // Two pickups at x 10 and x 20 share one button and one count text, and the button starts
        // not interactable.
        Hint[] pickups = new[] { 10, 20 }.Select(x =>
        {
            GameObject pickup = Scenes.Make("Pickup", null, false, new Vector3(x, 0, 0));
            pickup.AddComponent<SphereCollider>().isTrigger = true;
            Hint hint = pickup.AddComponent<Hint>();
            hint.hintbtn = button;
            hint.hint = count;
            pickup.SetActive(true);
            return hint;
        }).ToArray();
        // Entering the first pickup hides it, makes the button usable and sets the count to 1.
        CatWithBody().transform.position = pickups[0].transform.position;
        Engine.Run(2 * Frame);
        Assert.Equal((false, true, "1"), (pickups[0].gameObject.activeSelf, button.GetComponent<Button>().interactable, count.text));

        // The count is shared, so using a hint through the second pickup brings it to 0 and the
        // button hides after a frame.
        pickups[1].hintMinus();
        Engine.Step(Frame);
        Assert.Equal((false, "0"), (button.activeSelf, count.text));

        // Picking up the second brings the button back, usable, with a count of 1; using it again
        // hides the button at once, with no frame run.
        Cat().transform.position = pickups[1].transform.position;
        Engine.Run(2 * Frame);
        Assert.Equal((true, true, "1"), (button.activeSelf, button.GetComponent<Button>().interactable, count.text));
        pickups[1].hintMinus();
        Assert.Equal((false, "0"), (button.activeSelf, count.text));
    }
}
