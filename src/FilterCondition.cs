/// <summary>
/// Master record pairing a condition type and operator with a string parameter.
/// </summary>
public class FilterCondition : MasterModel {
	public string Name { get; set; }
	public ConditionType Type { get; set; }
	public ConstraintType Operator { get; set; }
	public string Param { get; set; }
}
