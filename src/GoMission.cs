/*
 * Defines a puzzle mission record and a static table, info, of hand-written missions that is built
 * once, the first time the type is used. Each record keeps a board layout string, a timer, two
 * display texts and three ints that pack several small values into one number each. The properties
 * decode those ints on every read, using decimal digit arithmetic and bit masks. They hold no
 * state of their own, so any later change to a field shows up in them at once. Callers pick an
 * entry from info by index and query its properties; no call order is needed beyond the
 * constructor having run.
 */
using UnityEngine;

/// <summary>
/// Plain mutable class: every field is public and writable, and the derived properties have getters
/// only. The packed ints target, available and settings are therefore the only place where orbs,
/// slides, startsWithWhite, rows5 and the two flags live.
/// </summary>
public class GoMission {
	/// <summary>
	/// Reads the last two decimal digits of the magnitude of available, giving a value from 0 to
	/// 99. Traced through the getter: available 2 gives 2, available -3 gives 3, and available 202
	/// gives 2 because 202 % 100 is 2. Available 200 gives 0, so such an entry reports zero orbs
	/// even though its slides value is 2.
	/// </summary>
	public int orbs {
		get {
			// The sign is removed first because C#'s % keeps the sign of the left operand; without
			// the negation, -2 % 100 would be -2 instead of 2. The sign itself is reported
			// separately by startsWithWhite.
			if (available < 0) {
				// Example: available -102 becomes 102, and 102 % 100 gives 2.
				return -available % 100;
			} else {
				// Zero yields zero, as does any multiple of 100 such as 200.
				return available % 100;
			}
		}
	}
	
	/// <summary>
	/// Reads the hundreds and thousands digits of the magnitude of available, again a value from 0
	/// to 99, so one int carries both counts as slides * 100 + orbs. Traced: 102 / 100 = 1 and 1 %
	/// 100 = 1; 202 and 200 both give 2; -2 gives 0 because integer division truncates 2 / 100 to
	/// 0.
	/// </summary>
	public int slides {
		get {
			// Negates before dividing for the same reason as orbs, so -202 also yields 2 rather
			// than -2.
			if (available < 0) {
				return -available / 100 % 100;
			} else {
				// The final % 100 drops everything from the ten-thousands digit up. For example,
				// 10102 / 100 is 101, which reports 1 slide, not 101.
				return available / 100 % 100;
			}
		}
	}
	
	/// <summary>
	/// Reports the sign of available: true only for strictly positive values. The magnitude still
	/// encodes orbs and slides, so 2 and -2 give the same counts but opposite answers here.
	/// </summary>
	public bool startsWithWhite {
		get {
			// Zero counts as false, the same as a negative value. A mission with available 0 would
			// also report zero orbs and zero slides.
			return available > 0;
		}
	}
	
	/// <summary>
	/// Takes only the last decimal digit of target, so the result lies in 0 to 9 for non-negative
	/// targets and any higher digits are ignored here. Every table entry passes 1, 2 or 3, which
	/// this getter returns unchanged. A negative target would yield zero or a negative number,
	/// because % keeps the dividend's sign.
	/// </summary>
	public int rows5 {
		get {
			// Traced: target 12 would also give 2, and target 10 would give 0.
			return target % 10;
		}
	}
	
	/// <summary>
	/// Tests bit 0 of settings (value 1). Traced: settings 1 and 3 give true; settings 0 and 2 give
	/// false.
	/// </summary>
	public bool hasChanges {
		get {
			// The & keeps only the masked bit. Comparing with != 0 rather than with the mask value
			// works for any single-bit mask, and bits outside the mask do not affect the result.
			return (settings & (int)Settings.hasChanges) != 0;
		}
	}
	
	/// <summary>
	/// Tests bit 1 of settings (value 2), independently of bit 0. Settings 3 reports both
	/// hasChanges and hasRotates as true, while settings 1 reports only hasChanges.
	/// </summary>
	public bool hasRotates {
		get {
			// The enum member is cast to int because settings is stored as a plain int rather than
			// as a Settings value.
			return (settings & (int)Settings.hasRotates) != 0;
		}
	}
	
	/// <summary>
	/// Bit flags combined into the int field settings. The members are distinct powers of two, so
	/// they can be OR-ed together; for example, hasChanges | hasRotates is 3, the value several
	/// table entries pass.
	/// </summary>
	public enum Settings {
		/// <summary>
		/// Value 1; read by hasChanges.
		/// </summary>
		hasChanges = 1 << 0,
		/// <summary>
		/// Value 2; read by hasRotates.
		/// </summary>
		hasRotates = 1 << 1,
		/// <summary>
		/// Value 4. A settings value of 7 would set all three flags, and 4 alone would leave
		/// hasChanges and hasRotates both false.
		/// </summary>
		hasUbers = 1 << 2
	}
	
    /// <summary>
    /// Declared mission count as a compile-time constant, so its value is copied into any code that
    /// references it at build time. It is a separate literal, not computed from info.Length, so
    /// editing the table leaves this value unchanged.
    /// </summary>
    public const int missionCount = 250;
    /// <summary>
    /// Board layout text for the mission, kept exactly as passed in. In the table it is four
    /// segments joined by three spaces, each holding four space-separated tokens. Each token is
    /// either a lone x or four characters drawn from the digits 0 to 2 and the letters S, s, B and
    /// b. Nothing in this class parses it.
    /// </summary>
    public string position;
	/// <summary>
	/// Packed goal value; only its last decimal digit is read here, through rows5.
	/// </summary>
	public int target;
	/// <summary>
	/// Packed value: its sign feeds startsWithWhite, |available| % 100 feeds orbs, and |available|
	/// / 100 % 100 feeds slides. For example, 202 means 2 slides, 2 orbs and startsWithWhite true;
	/// -2 means 0 slides, 2 orbs and false.
	/// </summary>
	public int available;
	/// <summary>
	/// Combination of Settings bits, read by hasChanges and hasRotates; the table passes 0, 1 or 3.
	/// </summary>
	public int settings;
	/// <summary>
	/// Per-mission time value stored as a float. The table passes the integer literals 10 or 30,
	/// which convert implicitly.
	/// </summary>
	public float timer;
	/// <summary>
	/// Short display text. Table entries use \n for line breaks, and many pass an empty string.
	/// </summary>
	public string shortMessage;
	/// <summary>
	/// Longer display text, also broken with \n. An empty string here is stored as is, with no
	/// substitute text.
	/// </summary>
	public string message;
	
	/// <summary>
	/// Copies each argument into the matching field with no checking or decoding; the packed ints
	/// are stored raw and interpreted only when a property is read. The parameter order puts
	/// message sixth and shortMessage seventh, so in each table entry the first string after the
	/// timer is the longer text.
	/// </summary>
	public GoMission(string position, int target, int available, int settings, float timer, string message, string shortMessage) {
		this.position = position;
		this.target = target;
		this.available = available;
		this.settings = settings;
		this.timer = timer;
		// The order of these assignments does not matter, since nothing reads the fields during
		// construction.
		this.shortMessage = shortMessage;
		this.message = message;
	}
	
    /// <summary>
    /// Static readonly array built by the type initializer the first time GoMission is used.
    /// Readonly stops the array reference from being replaced, but not its elements or their public
    /// fields from being changed. Entries are read as info[i], starting at 0. Traced for an entry
    /// passing 2, 202, 3, 30: rows5 2, orbs 2, slides 2, startsWithWhite true, hasChanges and
    /// hasRotates true, timer 30. For 3, -3, 1, 30: rows5 3, orbs 3, slides 0, startsWithWhite
    /// false, and only hasChanges true.
    /// </summary>
    public static readonly GoMission[] info = {
	new GoMission(
		"0000 0000 0000 0000   " +
		"x 0022 0020 0020   " +
		"0000 x 0000 x   " +
		"0000 0000 x 0000",
		1, 1, 0, 10,
		"The goal in BlastBall is\nto create rows of five.\nSelect mission 1 and\nI’ll teach you how.",
		"Drag and place\nthe ball."),
	new GoMission(
		"0000 0000 0000 0000   " +
		"x 0022 0022 0000   " +
		"0000 x 0000 x   " +
		"0000 0000 x 0000",
		1, 1, 0, 30,
		"The central mechanic in Blastball\nis making rows of 5 or more.\nGo ahead, play another level!",
		"Drag and place\nthe ball."),
	new GoMission(
		"x 0000 0000 0000   " +
		"0000 0011 0011 x   " +
		"0000 x 0000 0000   " +
		"0000 0000 x 0000",
		1, -1, 0, 30,
		"Theoretically, you can always\ncomplete each level in one try.\nGo on, play level 3.",
		"Drag and place\nthe ball."),
	new GoMission(
		"x 0000 0000 0000   " +
		"0000 0000 1010 x   " +
		"0000 x 1010 0000   " +
		"0000 x 0000 0000",
		1, -1, 0, 30,
		"Abstract puzzle games like\nBlastBall GO, have no random\nfactor. That sets them apart\nfrom all other puzzle games.",
		"Go on. You\ncan do this!"),
	new GoMission(
		"x 0000 0000 0000   " +
		"0000 0000 0220 x   " +
		"x 0220 0000 0000   " +
		"0000 x 0000 0000",
		1, 1, 0, 30,
		"The top of the screen\nholds a timer. Complete puzzles\nfast to get a higher ‘Dots’\nrating and earn free Tip packs.",
		"This should\nbe easy!"),
	new GoMission(
		"x 0000 0000 0000   " +
		"0000 0022 0022 x   " +
		"x 0011 0011 0000   " +
		"0000 x 0000 0000",
		2, 2, 0, 30,
		"The number next to the pick\nup ball tells you how many balls\nyou have to complete the puzzle.",
		"Now make two\nrows of five!"),
	new GoMission(
		"x 0001 0000 0000   " +
		"0000 0022 0022 x   " +
		"x 0101 0000 0000   " +
		"0000 x 0000 0000",
		2, 2, 0, 30,
		"Noticed how the outer balls\nof a completed row disappear,\nand the middle one changes color?\nThat’s the key in the next level.",
		"Go on,\nplace a ball."),
	new GoMission(
		"x 2020 0000 0000   " +
		"0100 1100 1000 x   " +
		"x 2000 0000 0000   " +
		"0000 x 0000 0000",
		2, -2, 0, 30,
		"Did you notice how\ncompleting that first row made\nthe second row possible?",
		"Remember. Only the\nmiddle ball changes color."),
	new GoMission(
		"x 0000 0020 0000   " +
		"0000 0000 2202 x   " +
		"x 0100 1100 1000   " +
		"0000 x 2200 0000",
		2, -2, 0, 30,
		"Good job.\nThe next level has some dummy balls\non the board, to try and\ndistract you. Play the next\nlevel and show me wrong.",
		"Think before\nyou place a ball!"),
	new GoMission(
		"0000 x 0000 0000   " +
		"0001 2002 1010 0010   " +
		"x 0000 2002 x   " +
		"0000 x 1000 0000",
		2, 2, 0, 30,
		"Okay. I’m impressed!\nDid you know abstract\ngame mechanics like BlastBall GO\nhave been around for\n4000 years? Amazing no?",
		"Don’t get\ndistracted!"),
	new GoMission(
		"x 0020 0000 x   " +
		"0000 2200 0200 2001   " +
		"x 2020 0000 0100   " +
		"x 0000 0000 0101",
		3, 3, 0, 30,
		"The next mission throws\nthe disappearing of the outer balls\ninto the mix. Think before\nyou place the first ball!",
		"Remember, the outer\nballs disappear when\nyou make a row!"),
	new GoMission(
		"0000 x 0000 x   " +
		"0100 0010 0002 0000   " +
		"0100 1102 2010 x   " +
		"0000 2000 0000 x",
		3, -3, 0, 30,
		"Good. Now, try another puzzle\nwith 3 rows. This time,\nall of them are connected,\nso get that brain working!",
		"Remember, only the\nmiddle ball changes"),
	new GoMission(
		"0000 x 0000 x   " +
		"0100 0010 0002 0000   " +
		"0100 1102 2010 x   " +
		"0000 2000 0000 x",
		3, -3, 0, 30,
		"Like the famous Yin & Yang sign,\nabstract players need each other\nto grow. Winning always results\nin the loser learning new skills,\nthus restoring balance.",
		"#13"),
	new GoMission(
		"0000 x 0000 x   " +
		"0100 0010 0002 0000   " +
		"0100 1102 2010 x   " +
		"0000 2000 0000 x",
		3, -3, 0, 30,
		"Like the famous Yin & Yang sign,\nabstract players need each other\nto grow. Winning always results\nin the loser learning new skills,\nthus restoring balance. #2",
		"#14"),
	new GoMission(
		"0000 x 0000 x   " +
		"0100 0010 0002 0000   " +
		"0100 1102 2010 x   " +
		"0000 2000 0000 x",
		3, -3, 0, 30,
		"Like the famous Yin & Yang sign,\nabstract players need each other\nto grow. Winning always results\nin the loser learning new skills,\nthus restoring balance. #3",
		"#15"),
	new GoMission(
		"0000 x 0000 x   " +
		"0100 0010 0002 0000   " +
		"0100 1102 2010 x   " +
		"0000 2000 0000 x",
		3, -3, 0, 30,
		"Like the famous Yin & Yang sign,\nabstract players need each other\nto grow. Winning always results\nin the loser learning new skills,\nthus restoring balance. #4",
		"#16"),
	new GoMission(
		"0000 x 0000 x   " +
		"0100 0010 0002 0000   " +
		"0100 1102 2010 x   " +
		"0000 2000 0000 x",
		3, -3, 0, 30,
		"Like the famous Yin & Yang sign,\nabstract players need each other\nto grow. Winning always results\nin the loser learning new skills,\nthus restoring balance. #5",
		"#17"),
	new GoMission(
		"0000 x 0000 x   " +
		"0100 0010 0002 0000   " +
		"0100 1102 2010 x   " +
		"0000 2000 0000 x",
		3, -3, 0, 30,
		"Like the famous Yin & Yang sign,\nabstract players need each other\nto grow. Winning always results\nin the loser learning new skills,\nthus restoring balance. #6",
		"#18"),
	new GoMission(
		"0000 x 0000 x   " +
		"0100 0010 0002 0000   " +
		"0100 1102 2010 x   " +
		"0000 2000 0000 x",
		3, -3, 0, 30,
		"Like the famous Yin & Yang sign,\nabstract players need each other\nto grow. Winning always results\nin the loser learning new skills,\nthus restoring balance. #7",
		"#19"),
	new GoMission(
		"0000 x 0000 x   " +
		"0100 0010 0002 0000   " +
		"0100 1102 2010 x   " +
		"0000 2000 0000 x",
		3, -3, 0, 30,
		"Like the famous Yin & Yang sign,\nabstract players need each other\nto grow. Winning always results\nin the loser learning new skills,\nthus restoring balance. #8",
		"#20"),
	new GoMission(
		"0000 x 0000 x   " +
		"0100 0010 0002 0000   " +
		"0100 1102 2010 x   " +
		"0000 2000 0000 x",
		3, -3, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0100 0010 0002 0000   " +
		"0100 1102 2010 x   " +
		"0000 2000 0000 x",
		3, -3, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0100 0010 0002 0000   " +
		"0100 1102 2010 x   " +
		"0000 2000 0000 x",
		3, -3, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0100 0010 0002 0000   " +
		"0100 1102 2010 x   " +
		"0000 2000 0000 x",
		3, -3, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0100 0010 0002 0000   " +
		"0100 1102 2010 x   " +
		"0000 2000 0000 x",
		3, -3, 1, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 10, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 10, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 10, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 10, "", ""),
	new GoMission(
		"0000 x 0002 x   " +
		"0000 0001 0002 0011   " +
		"0000 00S0 0S02 x   " +
		"0000 0000 0000 x",
		2, -2, 0, 10, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 x 0000 x   " +
		"0000 0002 0100 0000   " +
		"x 0000 s012 x   " +
		"0000 0000 0100 0s00",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0000 0000 x   " +
		"0000 1102 0202 0000   " +
		"0100 x 1100 x   " +
		"x 0200 0000 0000",
		2, 200, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 0001 x   " +
		"0200 2200 2000 0000   " +
		"0001 x 0000 x   " +
		"x 0000 0000 0000",
		2, 102, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0001 x x   " +
		"0000 010B 0000 x   " +
		"2200 0201 2000 2200   " +
		"x 0000 0000 0000",
		2, 2, 0, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 0000 x x   " +
		"0100 020S 0000 x   " +
		"0000 s000 s000 0000   " +
		"x 0200 0100 0000",
		2, 2, 3, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"0000 x 10B0 0000   " +
		"0000 x 0020 x   " +
		"0000 x 1200 0000   " +
		"0000 0b20 0000 0000",
		2, 202, 0, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x x 00S0 x   " +
		"0000 1101 0000 0000   " +
		"0000 0011 00s2 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	new GoMission(
		"x 0000 0000 0000   " +
		"x 2b02 0200 0000   " +
		"0100 0000 B000 0000   " +
		"x x 2000 0000",
		2, 202, 3, 30, "", ""),
	};
}
