using UnityEngine;

/// <summary>
/// The hints of the tutorial canvas's steps (TutorialManager shows one step object at a time,
/// each pointing at the button its step waits for); the steps themselves, the canvases they
/// raise and the end button ("OK") are made with the canvas in MainHud.
/// </summary>
public static class Tutorials
{
    public static void Build(TutorialManager tutorial)
    {
        Hint(tutorial.tutorialOne, "You found gold! Open the Hero panel to spend it.");
        Hint(tutorial.tutorialOneStepTwo, "Press LevelUp (+1) to level up your hero for gold.");
        Hint(tutorial.tutorialOneStepTwoPart2, "Every level makes your taps hit harder. Press OK.");
        Hint(tutorial.tutorialOneStepThree, "Skills unlock as your hero levels up; cast them from the skill bar. Press OK.");
        Hint(tutorial.tutorialTwo, "Boss defeated! Bosses pay boss coins, good for chests. Press OK.");
        Hint(tutorial.tutorialTwoPart2, "Open the Shop.");
        Hint(tutorial.tutorialTwoStepTwo, "Open the Gacha tab.");
        Hint(tutorial.tutorialTwoStepThree, "Open the free chest to win a mercenary!");
        Hint(tutorial.tutorialThree, "Open the Inventory to meet your mercenary.");
        Hint(tutorial.tutorialThreeStepTwo, "Open the Mercenaries tab.");
        Hint(tutorial.tutorialThreeStepThree, "Choose your mercenary's card.");
        Hint(tutorial.tutorialThreeStepFour, "Press Equip: the mercenary fights beside you.");
        Hint(tutorial.tutorialThreeStepFive, "Open the Hero panel.");
        Hint(tutorial.tutorialThreeStepSix, "Your mercenary is in the hero panel's Mercenaries tab: level it up there.");
        Hint(tutorial.tutorialThreeStepSix2, "Press LevelUp (+1) to level up your mercenary.");
    }

    static void Hint(GameObject step, string text)
    {
        Ui.Text(step.transform, "Hint", text);
    }
}
