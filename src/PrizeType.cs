/*
 * Defines the prize kinds a mission can award, maps each kind to a sprite resource name, and
 * applies a prize to the player's crystals or boosts.
 */
using UnityEngine;

public class PrizeType {
    public PrizeType._type type;
    public enum _type {
        empty = 0,
        crystals = 1,
        color = 2,
        bustSpeed = 3,
        bustZone = 4,
        bustHammer = 5,
        bustLight = 6
    }

    public PrizeType(_type type) {
        this.type = type;
    }

    /// <summary>
    /// The returned string is used as a Resources.Load path for the prize icon; values outside the
    /// enum give "Error".
    /// </summary>
    public static string GetPrizeName(_type type) {

        switch (type) {
            case (_type.empty):
                return "00";
            case (_type.crystals):
                return "bonusCrystals";
            case (_type.color):
                return "bonusColor";
            case (_type.bustSpeed):
                return "bonusSpeed";
            case (_type.bustZone):
                return "bonusZone";
            case (_type.bustHammer):
                return "bonusHammer";
            case (_type.bustLight):
                return "bonusLight";
            default:
                return "Error";
        }
    }

    /// <summary>
    /// Crystals go to Global.AddManyCristals, and the four boost kinds become Menu.AddBust slots 0
    /// to 3 in enum order; empty, color and unknown kinds do nothing.
    /// </summary>
    public static void UsePrize(_type type,int count) {
        switch (type) {
            case (_type.empty):
                
                break;
            case (_type.crystals):
                Global.instance.AddManyCristals(count);
                break;
            case (_type.color):
                
                break;
            case (_type.bustSpeed):
                Menu.instance.AddBust(0,count);
                break;
            case (_type.bustZone):
                Menu.instance.AddBust(1, count);
                break;
            case (_type.bustHammer):
                Menu.instance.AddBust(2, count);
                break;
            case (_type.bustLight):
                Menu.instance.AddBust(3, count);
                break;
            default:
                
                break;
        }
    }
    
}
