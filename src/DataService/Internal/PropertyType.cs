/*
 * Names the kinds of property value: scalars, Enum and Model, plus a list form of each kind except
 * Enum.
 */
namespace DataService.Internal {
	public enum PropertyType {
		None,
		Int,
		Long,
		String,
		Bool,
		Float,
		Double,
		Enum,
		Model,
		ListInt,
		ListLong,
		ListString,
		ListBool,
		ListFloat,
		ListDouble,
		ListModel
	}
}
