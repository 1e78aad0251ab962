/// <summary>
/// Wraps one mission kind from the nested _type enum and maps each kind to a Russian label string
/// that ends in a colon.
/// </summary>
public class TaskType {
	public TaskType._type type;
	public enum _type{
		empty,
		crystals,
		buyColor,
		buyBust,
		findAnyBust,
		findBustSpeed,
		findBustZone,
		findBustLight,
		findBustHammer,
		findColor,
		dieZone,
		dieWall,
		destroyWall,
		points,
		distance,
		dontDie
	}
	public TaskType(_type type){
		this.type = type;
	}
	/// <summary>
	/// Looks the label up with a switch. Any value without a case falls through to Error, such as
	/// dontDie or an integer cast outside the enum.
	/// </summary>
	public static string GetMissionName(_type type){
		switch (type) {
		case _type.empty:
			// The empty kind gets a fixed placeholder label rather than Error.
			return "000:";
		case _type.buyColor:
			return "Куплено цветов:";
		case _type.crystals:
			return "Собрано кристаллов:";
		case _type.distance:
			return "Пройдена дистанция:";
		case _type.destroyWall:
			return "Разрушено стен:";
		case _type.findAnyBust:
			return "Найдено бустов:";
		case _type.findBustHammer:
			return "Найдено бустов Кувалда:";
		case _type.findBustLight:
			return "Найдено бустов Лампочка:";
		case _type.findBustSpeed:
			return "Найдено бустов Ускорение:";
		case _type.findBustZone:
			return "Найдено бустов Замедление:";
		case _type.findColor:
			return "Найдено уникальных цветов:";
		case _type.points:
			return "Заработано очков:";
		case _type.buyBust:
			return "Куплено бустов:";
		case _type.dieWall:
			return "Смертей от стен:";
		case _type.dieZone:
			return "Смертей от зоны:";
		}
		return "Error";
	}
}
