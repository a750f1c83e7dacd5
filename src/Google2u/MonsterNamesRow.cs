/*
 * Holds one row of sixty text columns as trimmed string fields and gives three ways to read them:
 * by zero-based position, by column name, and as one concatenated string. The constructor is the
 * only place values are cleaned up, by trimming white space from each argument. The position
 * switch, the name switch and ToString all list the columns in field declaration order, so
 * position 0 is Nurago and position 59 is SeraphimOverlord. Length reports that count of sixty,
 * and the indexer forwards to the position lookup. A position or name that matches no column
 * returns an empty string instead of throwing.
 */
namespace Google2u {
	using System;
	using UnityEngine;
	using System.Collections.Generic;
	/// <summary>
	/// Marking the class Serializable lets Unity's serializer store instances; it writes the public
	/// string fields.
	/// </summary>
	[Serializable]
	public class MonsterNamesRow : IGoogle2uRow {
		/// <summary>
		/// Fields are declared in column order, and that order must match the case numbers in
		/// GetStringDataByIndex and the sequence in ToString. They are public and writable, so a
		/// value assigned later is not trimmed. A null assigned to a field makes each accessor that
		/// reads that column throw when it calls ToString on it.
		/// </summary>
		public string _Nurago;
		public string _GrasslandBee;
		public string _GrasslandBeetle;
		public string _GiantMoth;
		public string _DireWolf;
		public string _GiantNurago;
		public string _Scorpion;
		public string _DuneWorm;
		public string _Cactile;
		public string _SandGolem;
		public string _Scarab;
		public string _SandShark;
		public string _GiantKoi;
		public string _AncientShell;
		public string _ShellFrog;
		public string _Slither;
		public string _ArmoredHippo;
		public string _RiverGod;
		public string _GiantArachne;
		public string _Mimic;
		public string _Wraith;
		public string _Wisp;
		public string _SwordAndShield;
		public string _AncientGolem;
		public string _IceGolem;
		public string _Snowslime;
		public string _FrozenChicken;
		public string _Blizzard;
		/// <summary>
		/// Within the middle columns, position 29 is _YetiKing and position 30 is _Blaze. Counting
		/// fields from _Nurago at 0 gives the position used by the indexer.
		/// </summary>
		public string _IceDrake;
		public string _YetiKing;
		public string _Blaze;
		public string _LavaGolem;
		public string _LavaFin;
		public string _FireShroom;
		public string _BlazingScorpion;
		public string _InfernoKing;
		public string _Pudding;
		public string _VileCroc;
		public string _Orcs;
		public string _Medusa;
		public string _Alligatoise;
		public string _GiantPudding;
		public string _Blossom;
		public string _SakuraMantis;
		public string _Snapdragon;
		public string _LobsterPot;
		public string _Chimeralia;
		public string _MysticBloom;
		public string _Tanuki;
		public string _GiantDragonfly;
		public string _Beetle;
		public string _Tengu;
		public string _BambooBeetle;
		public string _GiantTanuki;
		public string _SkeletonWarrior;
		public string _UndeadChicken;
		public string _UndeadSlime;
		public string _DemonicBeast;
		public string _EyeofDarkness;
		/// <summary>
		/// _SeraphimOverlord is the last column, at position 59. A column added after it needs a
		/// new field, a constructor parameter and assignment, a case in both switches, a ToString
		/// line, and Length raised past 60.
		/// </summary>
		public string _SeraphimOverlord;
		private static Dictionary<string, int> columnLookup;
		/// <summary>
		/// Every parameter after the first maps one-to-one onto a field in declaration order. All
		/// arguments are plain positional strings, so passing two of them in swapped order compiles
		/// without error and silently swaps those columns' values.
		/// </summary>
		public MonsterNamesRow (string __LanguageID, string __Nurago, string __GrasslandBee, string __GrasslandBeetle, string __GiantMoth, string __DireWolf, string __GiantNurago, string __Scorpion, string __DuneWorm, string __Cactile, string __SandGolem, string __Scarab, string __SandShark, string __GiantKoi, string __AncientShell, string __ShellFrog, string __Slither, string __ArmoredHippo, string __RiverGod, string __GiantArachne, string __Mimic, string __Wraith, string __Wisp, string __SwordAndShield, string __AncientGolem, string __IceGolem, string __Snowslime, string __FrozenChicken, string __Blizzard, string __IceDrake, string __YetiKing, string __Blaze, string __LavaGolem, string __LavaFin, string __FireShroom, string __BlazingScorpion, string __InfernoKing, string __Pudding, string __VileCroc, string __Orcs, string __Medusa, string __Alligatoise, string __GiantPudding, string __Blossom, string __SakuraMantis, string __Snapdragon, string __LobsterPot, string __Chimeralia, string __MysticBloom, string __Tanuki, string __GiantDragonfly, string __Beetle, string __Tengu, string __BambooBeetle, string __GiantTanuki, string __SkeletonWarrior, string __UndeadChicken, string __UndeadSlime, string __DemonicBeast, string __EyeofDarkness, string __SeraphimOverlord) {
			// Trim removes leading and trailing white space, so "  Wolf \n" is stored as "Wolf",
			// and an all-space cell becomes "". A null argument throws NullReferenceException at
			// its Trim call, so callers must pass empty strings for blank cells.
			this._Nurago = __Nurago.Trim ();
			this._GrasslandBee = __GrasslandBee.Trim ();
			this._GrasslandBeetle = __GrasslandBeetle.Trim ();
			this._GiantMoth = __GiantMoth.Trim ();
			this._DireWolf = __DireWolf.Trim ();
			this._GiantNurago = __GiantNurago.Trim ();
			this._Scorpion = __Scorpion.Trim ();
			this._DuneWorm = __DuneWorm.Trim ();
			this._Cactile = __Cactile.Trim ();
			this._SandGolem = __SandGolem.Trim ();
			this._Scarab = __Scarab.Trim ();
			this._SandShark = __SandShark.Trim ();
			this._GiantKoi = __GiantKoi.Trim ();
			this._AncientShell = __AncientShell.Trim ();
			this._ShellFrog = __ShellFrog.Trim ();
			this._Slither = __Slither.Trim ();
			this._ArmoredHippo = __ArmoredHippo.Trim ();
			this._RiverGod = __RiverGod.Trim ();
			this._GiantArachne = __GiantArachne.Trim ();
			this._Mimic = __Mimic.Trim ();
			this._Wraith = __Wraith.Trim ();
			this._Wisp = __Wisp.Trim ();
			this._SwordAndShield = __SwordAndShield.Trim ();
			this._AncientGolem = __AncientGolem.Trim ();
			this._IceGolem = __IceGolem.Trim ();
			this._Snowslime = __Snowslime.Trim ();
			this._FrozenChicken = __FrozenChicken.Trim ();
			this._Blizzard = __Blizzard.Trim ();
			this._IceDrake = __IceDrake.Trim ();
			this._YetiKing = __YetiKing.Trim ();
			// Assignment order follows field order, which keeps the constructor easy to check
			// against the position switch when columns change.
			this._Blaze = __Blaze.Trim ();
			this._LavaGolem = __LavaGolem.Trim ();
			this._LavaFin = __LavaFin.Trim ();
			this._FireShroom = __FireShroom.Trim ();
			this._BlazingScorpion = __BlazingScorpion.Trim ();
			this._InfernoKing = __InfernoKing.Trim ();
			this._Pudding = __Pudding.Trim ();
			this._VileCroc = __VileCroc.Trim ();
			this._Orcs = __Orcs.Trim ();
			this._Medusa = __Medusa.Trim ();
			this._Alligatoise = __Alligatoise.Trim ();
			this._GiantPudding = __GiantPudding.Trim ();
			this._Blossom = __Blossom.Trim ();
			this._SakuraMantis = __SakuraMantis.Trim ();
			this._Snapdragon = __Snapdragon.Trim ();
			this._LobsterPot = __LobsterPot.Trim ();
			this._Chimeralia = __Chimeralia.Trim ();
			this._MysticBloom = __MysticBloom.Trim ();
			this._Tanuki = __Tanuki.Trim ();
			this._GiantDragonfly = __GiantDragonfly.Trim ();
			this._Beetle = __Beetle.Trim ();
			this._Tengu = __Tengu.Trim ();
			this._BambooBeetle = __BambooBeetle.Trim ();
			this._GiantTanuki = __GiantTanuki.Trim ();
			this._SkeletonWarrior = __SkeletonWarrior.Trim ();
			this._UndeadChicken = __UndeadChicken.Trim ();
			this._UndeadSlime = __UndeadSlime.Trim ();
			this._DemonicBeast = __DemonicBeast.Trim ();
			this._EyeofDarkness = __EyeofDarkness.Trim ();
			// This is the last trim, so every value read back through the indexer, either lookup
			// or ToString is already trimmed, unless a field was reassigned afterwards.
			this._SeraphimOverlord = __SeraphimOverlord.Trim ();
		}

		/// <summary>
		/// Hard-coded to 60, the number of column fields and of cases in each switch. Nothing
		/// derives it from the fields, so it must be kept in step by hand. A caller looping from 0
		/// to Length - 1 reaches every column exactly once.
		/// </summary>
		public int Length {
			get {
				return 60;
			}
		}
		/// <summary>
		/// Read-only indexer; row[i] gives exactly what GetStringDataByIndex(i) gives, including ""
		/// for an index out of range.
		/// </summary>
		public string this [int i] {
			get {
				// Delegating keeps the position mapping in one place, so the indexer and the
				// method cannot drift apart.
				return GetStringDataByIndex (i);
			}
		}
		/// <summary>
		/// Maps a zero-based column position to its field through a switch with one case per
		/// column, 0 through 59. For example, index 4 returns _DireWolf and index 22 returns
		/// _SwordAndShield.
		/// </summary>
		public string GetStringDataByIndex (int index) {
			// Starts as the empty string, so an index with no case, such as -1 or 60, falls
			// through the switch and is returned as "" rather than raising an exception.
			string result = string.Empty;
			switch (index) {
				case 0:
					// String.ToString returns the string itself, so the value is unchanged; if the
					// field has been set to null, this call throws NullReferenceException.
					result = this._Nurago.ToString ();
					break;
				case 1:
					result = this._GrasslandBee.ToString ();
					break;
				case 2:
					result = this._GrasslandBeetle.ToString ();
					break;
				case 3:
					result = this._GiantMoth.ToString ();
					break;
				case 4:
					result = this._DireWolf.ToString ();
					break;
				case 5:
					result = this._GiantNurago.ToString ();
					break;
				case 6:
					result = this._Scorpion.ToString ();
					break;
				case 7:
					result = this._DuneWorm.ToString ();
					break;
				case 8:
					result = this._Cactile.ToString ();
					break;
				case 9:
					result = this._SandGolem.ToString ();
					break;
				case 10:
					result = this._Scarab.ToString ();
					break;
				case 11:
					result = this._SandShark.ToString ();
					break;
				case 12:
					result = this._GiantKoi.ToString ();
					break;
				case 13:
					result = this._AncientShell.ToString ();
					break;
				case 14:
					result = this._ShellFrog.ToString ();
					break;
				case 15:
					result = this._Slither.ToString ();
					break;
				case 16:
					result = this._ArmoredHippo.ToString ();
					break;
				case 17:
					result = this._RiverGod.ToString ();
					break;
				case 18:
					result = this._GiantArachne.ToString ();
					break;
				case 19:
					result = this._Mimic.ToString ();
					break;
				case 20:
					result = this._Wraith.ToString ();
					break;
				case 21:
					result = this._Wisp.ToString ();
					break;
				case 22:
					result = this._SwordAndShield.ToString ();
					break;
				case 23:
					result = this._AncientGolem.ToString ();
					break;
				case 24:
					result = this._IceGolem.ToString ();
					break;
				case 25:
					result = this._Snowslime.ToString ();
					break;
				case 26:
					result = this._FrozenChicken.ToString ();
					break;
				case 27:
					result = this._Blizzard.ToString ();
					break;
				case 28:
					result = this._IceDrake.ToString ();
					break;
				case 29:
					result = this._YetiKing.ToString ();
					break;
				case 30:
					result = this._Blaze.ToString ();
					break;
				case 31:
					result = this._LavaGolem.ToString ();
					break;
				case 32:
					result = this._LavaFin.ToString ();
					break;
				case 33:
					result = this._FireShroom.ToString ();
					break;
				case 34:
					result = this._BlazingScorpion.ToString ();
					break;
				case 35:
					result = this._InfernoKing.ToString ();
					break;
				case 36:
					result = this._Pudding.ToString ();
					break;
				case 37:
					result = this._VileCroc.ToString ();
					break;
				case 38:
					result = this._Orcs.ToString ();
					break;
				case 39:
					result = this._Medusa.ToString ();
					break;
				case 40:
					result = this._Alligatoise.ToString ();
					break;
				case 41:
					result = this._GiantPudding.ToString ();
					break;
				case 42:
					result = this._Blossom.ToString ();
					break;
				case 43:
					result = this._SakuraMantis.ToString ();
					break;
				case 44:
					result = this._Snapdragon.ToString ();
					break;
				case 45:
					result = this._LobsterPot.ToString ();
					break;
				case 46:
					result = this._Chimeralia.ToString ();
					break;
				case 47:
					result = this._MysticBloom.ToString ();
					break;
				case 48:
					result = this._Tanuki.ToString ();
					break;
				case 49:
					result = this._GiantDragonfly.ToString ();
					break;
				case 50:
					result = this._Beetle.ToString ();
					break;
				case 51:
					result = this._Tengu.ToString ();
					break;
				case 52:
					result = this._BambooBeetle.ToString ();
					break;
				case 53:
					result = this._GiantTanuki.ToString ();
					break;
				case 54:
					result = this._SkeletonWarrior.ToString ();
					break;
				case 55:
					result = this._UndeadChicken.ToString ();
					break;
				case 56:
					result = this._UndeadSlime.ToString ();
					break;
				case 57:
					result = this._DemonicBeast.ToString ();
					break;
				case 58:
					result = this._EyeofDarkness.ToString ();
					break;
				// Highest valid position; it equals Length minus one.
				case 59:
					result = this._SeraphimOverlord.ToString ();
					break;
			}
			// Either one trimmed column value or the empty string set before the switch.
			return result;
		}
		/// <summary>
		/// Looks up a column by its name, which is the field name without the leading underscore,
		/// so "DireWolf" returns _DireWolf. Matching is exact and case-sensitive: "direwolf", "
		/// DireWolf" or "_DireWolf" match no case.
		/// </summary>
		public string GetStringData (string colID) {
			// Default for names that match nothing. A null colID also matches no case in a C#
			// string switch, so it also returns "" instead of throwing.
			string result = string.Empty;
			// Each case label must spell the name exactly as ToString labels it, for example
			// "EyeofDarkness" with a lower-case "of".
			switch (colID) {
				case "Nurago":
					result = this._Nurago.ToString ();
					break;
				case "GrasslandBee":
					result = this._GrasslandBee.ToString ();
					break;
				case "GrasslandBeetle":
					result = this._GrasslandBeetle.ToString ();
					break;
				case "GiantMoth":
					result = this._GiantMoth.ToString ();
					break;
				case "DireWolf":
					result = this._DireWolf.ToString ();
					break;
				case "GiantNurago":
					result = this._GiantNurago.ToString ();
					break;
				case "Scorpion":
					result = this._Scorpion.ToString ();
					break;
				case "DuneWorm":
					result = this._DuneWorm.ToString ();
					break;
				case "Cactile":
					result = this._Cactile.ToString ();
					break;
				case "SandGolem":
					result = this._SandGolem.ToString ();
					break;
				case "Scarab":
					result = this._Scarab.ToString ();
					break;
				case "SandShark":
					result = this._SandShark.ToString ();
					break;
				case "GiantKoi":
					result = this._GiantKoi.ToString ();
					break;
				case "AncientShell":
					result = this._AncientShell.ToString ();
					break;
				case "ShellFrog":
					result = this._ShellFrog.ToString ();
					break;
				case "Slither":
					result = this._Slither.ToString ();
					break;
				case "ArmoredHippo":
					result = this._ArmoredHippo.ToString ();
					break;
				case "RiverGod":
					result = this._RiverGod.ToString ();
					break;
				case "GiantArachne":
					result = this._GiantArachne.ToString ();
					break;
				case "Mimic":
					result = this._Mimic.ToString ();
					break;
				case "Wraith":
					result = this._Wraith.ToString ();
					break;
				case "Wisp":
					result = this._Wisp.ToString ();
					break;
				case "SwordAndShield":
					result = this._SwordAndShield.ToString ();
					break;
				case "AncientGolem":
					result = this._AncientGolem.ToString ();
					break;
				case "IceGolem":
					result = this._IceGolem.ToString ();
					break;
				case "Snowslime":
					result = this._Snowslime.ToString ();
					break;
				case "FrozenChicken":
					result = this._FrozenChicken.ToString ();
					break;
				case "Blizzard":
					result = this._Blizzard.ToString ();
					break;
				case "IceDrake":
					result = this._IceDrake.ToString ();
					break;
				case "YetiKing":
					result = this._YetiKing.ToString ();
					break;
				case "Blaze":
					result = this._Blaze.ToString ();
					break;
				case "LavaGolem":
					result = this._LavaGolem.ToString ();
					break;
				case "LavaFin":
					result = this._LavaFin.ToString ();
					break;
				case "FireShroom":
					result = this._FireShroom.ToString ();
					break;
				case "BlazingScorpion":
					result = this._BlazingScorpion.ToString ();
					break;
				case "InfernoKing":
					result = this._InfernoKing.ToString ();
					break;
				case "Pudding":
					result = this._Pudding.ToString ();
					break;
				case "VileCroc":
					result = this._VileCroc.ToString ();
					break;
				case "Orcs":
					result = this._Orcs.ToString ();
					break;
				case "Medusa":
					result = this._Medusa.ToString ();
					break;
				case "Alligatoise":
					result = this._Alligatoise.ToString ();
					break;
				case "GiantPudding":
					result = this._GiantPudding.ToString ();
					break;
				case "Blossom":
					result = this._Blossom.ToString ();
					break;
				case "SakuraMantis":
					result = this._SakuraMantis.ToString ();
					break;
				case "Snapdragon":
					result = this._Snapdragon.ToString ();
					break;
				case "LobsterPot":
					result = this._LobsterPot.ToString ();
					break;
				case "Chimeralia":
					result = this._Chimeralia.ToString ();
					break;
				case "MysticBloom":
					result = this._MysticBloom.ToString ();
					break;
				case "Tanuki":
					result = this._Tanuki.ToString ();
					break;
				case "GiantDragonfly":
					result = this._GiantDragonfly.ToString ();
					break;
				case "Beetle":
					result = this._Beetle.ToString ();
					break;
				case "Tengu":
					result = this._Tengu.ToString ();
					break;
				case "BambooBeetle":
					result = this._BambooBeetle.ToString ();
					break;
				case "GiantTanuki":
					result = this._GiantTanuki.ToString ();
					break;
				case "SkeletonWarrior":
					result = this._SkeletonWarrior.ToString ();
					break;
				case "UndeadChicken":
					result = this._UndeadChicken.ToString ();
					break;
				case "UndeadSlime":
					result = this._UndeadSlime.ToString ();
					break;
				case "DemonicBeast":
					result = this._DemonicBeast.ToString ();
					break;
				case "EyeofDarkness":
					result = this._EyeofDarkness.ToString ();
					break;
				// Last name case; a new column needs a case here as well as in
				// GetStringDataByIndex, or lookups by its name will return "".
				case "SeraphimOverlord":
					result = this._SeraphimOverlord.ToString ();
					break;
			}
			// The returned empty string does not tell a caller whether the name was unknown or the
			// column is blank; both give "".
			return result;
		}

		/// <summary>
		/// Builds a listing of every column as "{Name : value} " in position order. For example,
		/// values "a" and "b" in the first two columns start the result with "{Nurago : a}
		/// {GrasslandBee : b} ".
		/// </summary>
		public override string ToString() {
			// Each += below creates a new string holding all text so far, so the sixty steps copy
			// the growing result each time.
			string result = string.Empty;
			// Labels are literal text, not read from field names, so renaming a field leaves its
			// label unchanged unless this line is edited too.
			result += "{Nurago : " + this._Nurago.ToString () + "} ";
			result += "{GrasslandBee : " + this._GrasslandBee.ToString () + "} ";
			result += "{GrasslandBeetle : " + this._GrasslandBeetle.ToString () + "} ";
			result += "{GiantMoth : " + this._GiantMoth.ToString () + "} ";
			result += "{DireWolf : " + this._DireWolf.ToString () + "} ";
			result += "{GiantNurago : " + this._GiantNurago.ToString () + "} ";
			result += "{Scorpion : " + this._Scorpion.ToString () + "} ";
			result += "{DuneWorm : " + this._DuneWorm.ToString () + "} ";
			result += "{Cactile : " + this._Cactile.ToString () + "} ";
			result += "{SandGolem : " + this._SandGolem.ToString () + "} ";
			result += "{Scarab : " + this._Scarab.ToString () + "} ";
			result += "{SandShark : " + this._SandShark.ToString () + "} ";
			result += "{GiantKoi : " + this._GiantKoi.ToString () + "} ";
			result += "{AncientShell : " + this._AncientShell.ToString () + "} ";
			result += "{ShellFrog : " + this._ShellFrog.ToString () + "} ";
			result += "{Slither : " + this._Slither.ToString () + "} ";
			result += "{ArmoredHippo : " + this._ArmoredHippo.ToString () + "} ";
			result += "{RiverGod : " + this._RiverGod.ToString () + "} ";
			result += "{GiantArachne : " + this._GiantArachne.ToString () + "} ";
			result += "{Mimic : " + this._Mimic.ToString () + "} ";
			result += "{Wraith : " + this._Wraith.ToString () + "} ";
			result += "{Wisp : " + this._Wisp.ToString () + "} ";
			result += "{SwordAndShield : " + this._SwordAndShield.ToString () + "} ";
			result += "{AncientGolem : " + this._AncientGolem.ToString () + "} ";
			result += "{IceGolem : " + this._IceGolem.ToString () + "} ";
			result += "{Snowslime : " + this._Snowslime.ToString () + "} ";
			result += "{FrozenChicken : " + this._FrozenChicken.ToString () + "} ";
			result += "{Blizzard : " + this._Blizzard.ToString () + "} ";
			result += "{IceDrake : " + this._IceDrake.ToString () + "} ";
			result += "{YetiKing : " + this._YetiKing.ToString () + "} ";
			result += "{Blaze : " + this._Blaze.ToString () + "} ";
			result += "{LavaGolem : " + this._LavaGolem.ToString () + "} ";
			result += "{LavaFin : " + this._LavaFin.ToString () + "} ";
			result += "{FireShroom : " + this._FireShroom.ToString () + "} ";
			result += "{BlazingScorpion : " + this._BlazingScorpion.ToString () + "} ";
			result += "{InfernoKing : " + this._InfernoKing.ToString () + "} ";
			result += "{Pudding : " + this._Pudding.ToString () + "} ";
			result += "{VileCroc : " + this._VileCroc.ToString () + "} ";
			result += "{Orcs : " + this._Orcs.ToString () + "} ";
			result += "{Medusa : " + this._Medusa.ToString () + "} ";
			result += "{Alligatoise : " + this._Alligatoise.ToString () + "} ";
			result += "{GiantPudding : " + this._GiantPudding.ToString () + "} ";
			result += "{Blossom : " + this._Blossom.ToString () + "} ";
			result += "{SakuraMantis : " + this._SakuraMantis.ToString () + "} ";
			result += "{Snapdragon : " + this._Snapdragon.ToString () + "} ";
			result += "{LobsterPot : " + this._LobsterPot.ToString () + "} ";
			result += "{Chimeralia : " + this._Chimeralia.ToString () + "} ";
			result += "{MysticBloom : " + this._MysticBloom.ToString () + "} ";
			result += "{Tanuki : " + this._Tanuki.ToString () + "} ";
			result += "{GiantDragonfly : " + this._GiantDragonfly.ToString () + "} ";
			result += "{Beetle : " + this._Beetle.ToString () + "} ";
			result += "{Tengu : " + this._Tengu.ToString () + "} ";
			result += "{BambooBeetle : " + this._BambooBeetle.ToString () + "} ";
			result += "{GiantTanuki : " + this._GiantTanuki.ToString () + "} ";
			result += "{SkeletonWarrior : " + this._SkeletonWarrior.ToString () + "} ";
			result += "{UndeadChicken : " + this._UndeadChicken.ToString () + "} ";
			result += "{UndeadSlime : " + this._UndeadSlime.ToString () + "} ";
			result += "{DemonicBeast : " + this._DemonicBeast.ToString () + "} ";
			result += "{EyeofDarkness : " + this._EyeofDarkness.ToString () + "} ";
			// The last entry also ends with a space, so the result always finishes with "} " and
			// never with the closing brace alone.
			result += "{SeraphimOverlord : " + this._SeraphimOverlord.ToString () + "} ";
			// Empty columns still appear, as "{Name : } ", so the output always holds sixty
			// entries.
			return result;
		}
	}
}
