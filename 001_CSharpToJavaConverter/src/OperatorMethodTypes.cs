/// <summary>
/// Enumerates overloadable operators, one value each, from addition to unary plus, followed by
/// OpNotConverted as the last value.
/// </summary>
internal enum OperatorMethodTypes
{
	OpAddition,
	OpBitwiseAnd,
	OpBitwiseOr,
	OpDecrement,
	OpDivision,
	OpEquality,
	OpExclusiveOr,
	OpGreaterThan,
	OpGreaterThanOrEqual,
	OpIncrement,
	OpInequality,
	OpLeftShift,
	OpLessThan,
	OpLessThanOrEqual,
	OpLogicalNot,
	OpModulus,
	OpMultiply,
	OpOnesComplement,
	OpRightShift,
	OpSubtraction,
	OpUnaryNegation,
	OpUnaryPlus,
	OpNotConverted
}
