/*
 * Holds one row of seventeen text columns, trimmed when the row is built, and reads them back by
 * position, by column name or as a single formatted string. Generic code can loop from 0 to Length
 * - 1 through the indexer, which passes each position to GetStringDataByIndex, while GetStringData
 * maps column names to the same fields. Both lookups return an empty string for a key they do not
 * know, so neither one throws on a bad key.
 */
namespace Google2u
{
  using System; // System.Type
  using System.Collections; // Enumerator
  using System.Collections.Generic; // List<>
  
  /// <summary>
  /// The fields are public so the serializer can read and write them, but a value assigned to a
  /// field directly is stored as given and is not trimmed the way constructor arguments are.
  /// </summary>
  [System.Serializable]
  public class MiscRow : Google2u.IGoogle2uRow
  {
    /// <summary>
    /// The order in which these fields are declared is the index order used by GetStringDataByIndex
    /// and ToString: Damage is 0, Gold is 8 and RematchBoss is 16.
    /// </summary>
    public System.String _Damage;
    public System.String _Gems;
    public System.String _Level;
    public System.String _Settings;
    public System.String _Credits;
    public System.String _Weapon;
    public System.String _UnlockCondition;
    public System.String _Reborn;
    public System.String _Gold;
    public System.String _Quality;
    public System.String _Armor;
    public System.String _Effect;
    public System.String _BossCoin;
    public System.String _CurrentDamage;
    public System.String _Locked;
    public System.String _LeaveBoss;
    public System.String _RematchBoss;
    /// <summary>
    /// Each column argument is trimmed before it is stored, so " 25 " becomes "25". A null argument
    /// for any column makes Trim throw NullReferenceException, and no row is created.
    /// </summary>
    public MiscRow(string __LanguageID, System.String __Damage, System.String __Gems, System.String __Level, System.String __Settings, System.String __Credits, System.String __Weapon, System.String __UnlockCondition, System.String __Reborn, System.String __Gold, System.String __Quality, System.String __Armor, System.String __Effect, System.String __BossCoin, System.String __CurrentDamage, System.String __Locked, System.String __LeaveBoss, System.String __RematchBoss)
    {
      this._Damage = __Damage.Trim();
      this._Gems = __Gems.Trim();
      this._Level = __Level.Trim();
      this._Settings = __Settings.Trim();
      this._Credits = __Credits.Trim();
      this._Weapon = __Weapon.Trim();
      this._UnlockCondition = __UnlockCondition.Trim();
      this._Reborn = __Reborn.Trim();
      this._Gold = __Gold.Trim();
      this._Quality = __Quality.Trim();
      this._Armor = __Armor.Trim();
      this._Effect = __Effect.Trim();
      this._BossCoin = __BossCoin.Trim();
      this._CurrentDamage = __CurrentDamage.Trim();
      this._Locked = __Locked.Trim();
      this._LeaveBoss = __LeaveBoss.Trim();
      this._RematchBoss = __RematchBoss.Trim();
    }
  /// <summary>
  /// Length is fixed at 17, which is both the number of fields and the number of index cases, so a
  /// loop from 0 to Length - 1 reaches every column exactly once.
  /// </summary>
  public System.Int32 Length
  {
    get
    {
      return 17;
    }
  }
  /// <summary>
  /// row[3] returns the same value as GetStringDataByIndex(3), which is the Settings text.
  /// </summary>
  public System.String this[int i]
  {
    get
    {
      return this.GetStringDataByIndex(i);
    }
  }
  /// <summary>
  /// An index outside 0 to 16, such as -1 or 17, matches no case and returns an empty string
  /// instead of throwing. A caller cannot tell that result apart from a column that is empty.
  /// </summary>
  public System.String GetStringDataByIndex(int index)
    {
    System.String ret = System.String.Empty;
     switch(index){
      case 0:
       ret = this._Damage.ToString();
       break;
      case 1:
       ret = this._Gems.ToString();
       break;
      case 2:
       ret = this._Level.ToString();
       break;
      case 3:
       ret = this._Settings.ToString();
       break;
      case 4:
       ret = this._Credits.ToString();
       break;
      case 5:
       ret = this._Weapon.ToString();
       break;
      case 6:
       ret = this._UnlockCondition.ToString();
       break;
      case 7:
       ret = this._Reborn.ToString();
       break;
      case 8:
       ret = this._Gold.ToString();
       break;
      case 9:
       ret = this._Quality.ToString();
       break;
      case 10:
       ret = this._Armor.ToString();
       break;
      case 11:
       ret = this._Effect.ToString();
       break;
      case 12:
       ret = this._BossCoin.ToString();
       break;
      case 13:
       ret = this._CurrentDamage.ToString();
       break;
      case 14:
       ret = this._Locked.ToString();
       break;
      case 15:
       ret = this._LeaveBoss.ToString();
       break;
      case 16:
       ret = this._RematchBoss.ToString();
       break;
      }
      return ret;
    }
  /// <summary>
  /// Names must match exactly and are case-sensitive, with no underscore, so "Gold" returns _Gold
  /// while "gold" and "_Gold" both return an empty string.
  /// </summary>
  public System.String GetStringData(System.String colID)
    {
    System.String ret = System.String.Empty;
     switch(colID){
      case "Damage":
       ret = this._Damage.ToString();
       break;
      case "Gems":
       ret = this._Gems.ToString();
       break;
      case "Level":
       ret = this._Level.ToString();
       break;
      case "Settings":
       ret = this._Settings.ToString();
       break;
      case "Credits":
       ret = this._Credits.ToString();
       break;
      case "Weapon":
       ret = this._Weapon.ToString();
       break;
      case "UnlockCondition":
       ret = this._UnlockCondition.ToString();
       break;
      case "Reborn":
       ret = this._Reborn.ToString();
       break;
      case "Gold":
       ret = this._Gold.ToString();
       break;
      case "Quality":
       ret = this._Quality.ToString();
       break;
      case "Armor":
       ret = this._Armor.ToString();
       break;
      case "Effect":
       ret = this._Effect.ToString();
       break;
      case "BossCoin":
       ret = this._BossCoin.ToString();
       break;
      case "CurrentDamage":
       ret = this._CurrentDamage.ToString();
       break;
      case "Locked":
       ret = this._Locked.ToString();
       break;
      case "LeaveBoss":
       ret = this._LeaveBoss.ToString();
       break;
      case "RematchBoss":
       ret = this._RematchBoss.ToString();
       break;
      }
      return ret;
    }
  /// <summary>
  /// Appends "{Name : value} " for each column in index order, so a row whose Damage is "5" begins
  /// with "{Damage : 5} ". Every entry ends with a space, so the whole result also ends with one. A
  /// field set to null after construction makes this method throw.
  /// </summary>
  public override System.String ToString()
  {
    System.String ret = System.String.Empty;
    ret += "{Damage : " + this._Damage.ToString() + "} ";
    ret += "{Gems : " + this._Gems.ToString() + "} ";
    ret += "{Level : " + this._Level.ToString() + "} ";
    ret += "{Settings : " + this._Settings.ToString() + "} ";
    ret += "{Credits : " + this._Credits.ToString() + "} ";
    ret += "{Weapon : " + this._Weapon.ToString() + "} ";
    ret += "{UnlockCondition : " + this._UnlockCondition.ToString() + "} ";
    ret += "{Reborn : " + this._Reborn.ToString() + "} ";
    ret += "{Gold : " + this._Gold.ToString() + "} ";
    ret += "{Quality : " + this._Quality.ToString() + "} ";
    ret += "{Armor : " + this._Armor.ToString() + "} ";
    ret += "{Effect : " + this._Effect.ToString() + "} ";
    ret += "{BossCoin : " + this._BossCoin.ToString() + "} ";
    ret += "{CurrentDamage : " + this._CurrentDamage.ToString() + "} ";
    ret += "{Locked : " + this._Locked.ToString() + "} ";
    ret += "{LeaveBoss : " + this._LeaveBoss.ToString() + "} ";
    ret += "{RematchBoss : " + this._RematchBoss.ToString() + "} ";
      return ret;
  }
  }
}
