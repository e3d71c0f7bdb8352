/*
 * Plays a long scripted monologue line by line through a speech bubble, then kills the hero. Start
 * fills the line list. Begin starts a seven-second repeating Muse, and each Muse shows the next
 * line and advances chapter. After the last line the repetition stops and a delayed call kills the
 * hero with Death("Impact").
 */
using UnityEngine;

public class EasterEgg : MonoBehaviour
{
	public NewIntroBubbles bubble;

	/// <summary>
	/// The lines in playback order; chapter indexes into it.
	/// </summary>
	private string[] allspeech;

	/// <summary>
	/// Index of the next line to show, starting at 0 and advanced only by Muse.
	/// </summary>
	private int chapter;

	private void Start()
	{
		// The list is built in Start, so Muse will only find it once Start has run.
		allspeech = new string[]
		{
			"How long have I been drifting now?",
			"Not even enough left in my belly to poop.",
			"This...isn't ideal",
			"I'm sure something will come along to eat soon",
			"Any day now...",
			"....",
			".......",
			"..........",
			"Guess not",
			"Well, I guess this is my life now",
			"Spinning off into space forever",
			"Sure is boring",
			"I miss food",
			"I miss eating",
			"I miss pooping too",
			"Wait...",
			"Was that all my life was?",
			"Eating and pooping in an endless cycle?",
			"Endlessly processing and expelling, just a glorified piece of pipe?",
			"IS THIS ALL ANY OF US HAVE BEEN?",
			"What have I even left behind to show for my existence?",
			"Some crumbs and poops?",
			"That novel I wrote that never got published?",
			"It was called 'Eat, Poop, Love', btw",
			"I had high hopes for it",
			"But now that's all behind me, left to the cold void",
			"Annnnd I'm still floating. Great",
			"Maybe if I just kinda push to this side...",
			"Nope, that did nothing",
			"Whatever universe, I didn't want to eat anyways",
			"That's a lie. I'm so hungry!",
			"Wow space just keeps going, doesn't it?",
			"It's mindboggling when you think about it",
			"Just...infinity. It's crazy",
			"And we're all just tiny dots in it",
			"Smaller than dust. Smaller than a chicken nugget",
			"Great, now I'm hungry again",
			"I miss my friend Leo, he was cool",
			"K so we're just gonna keep doing this, huh?",
			"You know you can reset the game from the pause menu, right?",
			"Just cause I'm stuck in the void doesn't mean you have to be",
			"Sticking around huh?",
			"Thanks, friend. I appreciate the company",
			"Want to hear part of the play I'm writing?",
			"Well too bad, cause here it goes",
			"To eat, or not to eat, that is the question. Whether 'tis nobler in the tummy to suffer",
			"The burps and rumbles of outrageous digestion, Or to take bites against a Sea of cramps",
			"And by opposing end them: to eat, to poop no more; and by a poop, to say we end",
			"the tummy-ache, and the thousand natural cramps that tummies are heir to? 'Tis a consummation",
			"devoutly to be wished. To poop, to go, to poop, perchance to fart; aye, there's the rub,",
			"for in that time of poop, what smells may come, when we have pooped off this mortal coil,",
			"must give us pause. There's the respect that makes Calamity of so long life",
			"For who would bear the Burgers and Hotdogs of time, the chef's wrong, the waiter's poor,",
			"the pangs of despised hunger, the diner's delay, the insolence of groceries, and the spurns",
			"that patient merit of the unworthy meals, when he himself might his breakfast make",
			"with a bare fork? Who would Bourdain bear, to grunt and sweat under a hungry life,",
			"but that the dread of something after dinner, the undiscovered desert, from whose bourn",
			"no diner returns, puzzles the will, and makes us rather bear those hungers we have,",
			"than fly to others that we know not of. Thus hunger does make cowards of us all,",
			"and thus the native taste of umami is sicklied o'er, with the pale cast of hunger,",
			"And enterprises of great taste and flavor with this regard their recipes turn awry,",
			"And lose the name of lunchtime. Soft you now, the fair Yum? Munch, in thy restaurant",
			"Be all my meals remember'd",
			"Pretty good, right?",
			"No, it's not a ripoff of Hamlet. Shush",
			"I'm gonna pretend I'm a cool starfighter for a bit",
			"PEW PEW!",
			"WHOOOSH! PEW PEW PEW KABLOOOM!!",
			"RED LEADER, I'M HIT! BOOOOM!",
			"Well, that killed a few minutes. Now what?",
			"Wait a minute...",
			"the only reason I'm in this mess is because you held the button too long!",
			"This is your fault! HOW COULD YOU?",
			"I'm so mad i can't even look at you!",
			"grumble....",
			"sigh",
			"You still there? I'm sorry I lost my temper",
			"We good?",
			"Just so you know, this isn't counting towards your 'distance travelled' stats",
			"Seems kinda unfair, doesn't it?",
			"You know if you think about it, right now I'm actually in the centre of the universe",
			"Because if the universe is infinite, then the centre is both nowhere and everywhere at the same time",
			"So in way, you're at the centre of the universe too! That's a cool thought, isn't it?",
			"Sigh, so many regrets...",
			"I never got to visit Toronto",
			"Never visited Brazil either. Such a bummer",
			"Ah well, onto new adventures I guess! I'm excited to see what's next!",
			"Unless it's just more of this. This is getting old",
			"But you're still here! Have you nothing better to do?",
			"Seriously, if you're on your way to work you've probably missed your stop by now",
			"'Sorry I'm late boss, I had to see how long this pooping monster would fly through space' LOL",
			"Ok, there's got to be a way for me to get back home",
			"Just need to regain control. Think yum, think!",
			"Wait, maybe if I squeeze my poop muscles as hard as I can!",
			"Here it goes!!!"
		};
	}

	public void Begin()
	{
		// The first line appears seven seconds after Begin, and one more every seven seconds after
		// that; each further Begin call adds another schedule, which speeds up the pace.
		InvokeRepeating("Muse", 7f, 7f);
	}

	private void Update()
	{
	}

	private void Muse()
	{
		// The line is shown before chapter advances, so index 0 is shown first.
		bubble.OtherMessage(allspeech[chapter]);
		chapter++;
		// The equality check stops the repetition right after the last line, so chapter is never
		// used past the end by a single schedule.
		if (chapter == allspeech.Length)
		{
			CancelInvoke("Muse");
			// FunctionHelper.WaitAndDo is given 2 and a delegate that finds the object named
			// exactly Hero and calls Death("Impact") on its Hero component.
			StartCoroutine(FunctionHelper.WaitAndDo(2f, delegate
			{
				GameObject.Find("Hero").GetComponent<Hero>().Death("Impact");
			}));
		}
	}
}
