/*
 * Exposes each JavaConstants string under a numbered z_a name, so code written against those names
 * reads the same values. The 79 properties run without a gap from z_a1127 to z_a1205. The first 72
 * follow the keyword members, Abstract through While. The last seven cover the null literal, the
 * base and self references, the new operator, the shadowing modifier and the two warning texts.
 * Each is an expression-bodied getter that reads the JavaConstants member on every access, so no
 * value is kept on this class.
 */
using Java.Tool;

/// <summary>
/// Another build's name of the keyword table JavaConstants (Java/Tool): member number = JavaConstants
/// field index + 1126
/// (z_a1127 AbstractKeyword, z_a1168 NewKeyword, z_a1184 SetKeyword, z_a1196 VoidKeyword).
/// </summary>
internal static class z_a1125
{
	/// <summary>
	/// Numbering traced: AbstractKeyword gives 1127 and each following line adds one, so
	/// WhileKeyword, the 72nd entry, lands on z_a1198. Inserting a line means renumbering every
	/// later one to keep the rule.
	/// </summary>
	internal static string z_a1127 => JavaConstants.AbstractKeyword;
	internal static string z_a1128 => JavaConstants.AddKeyword;
	internal static string z_a1129 => JavaConstants.AsKeyword;
	internal static string z_a1130 => JavaConstants.BaseKeyword;
	internal static string z_a1131 => JavaConstants.BreakKeyword;
	internal static string z_a1132 => JavaConstants.CaseKeyword;
	internal static string z_a1133 => JavaConstants.CatchKeyword;
	internal static string z_a1134 => JavaConstants.ClassKeyword;
	internal static string z_a1135 => JavaConstants.ConstKeyword;
	internal static string z_a1136 => JavaConstants.ContinueKeyword;
	internal static string z_a1137 => JavaConstants.DefaultKeyword;
	internal static string z_a1138 => JavaConstants.DelegateKeyword;
	internal static string z_a1139 => JavaConstants.DoKeyword;
	internal static string z_a1140 => JavaConstants.EachKeyword;
	internal static string z_a1141 => JavaConstants.ElseKeyword;
	/// <summary>
	/// ElseIfKeyword is its own JavaConstants member with its own number, z_a1142, placed directly
	/// after ElseKeyword.
	/// </summary>
	internal static string z_a1142 => JavaConstants.ElseIfKeyword;
	internal static string z_a1143 => JavaConstants.EnumKeyword;
	internal static string z_a1144 => JavaConstants.EventKeyword;
	internal static string z_a1145 => JavaConstants.ExplicitKeyword;
	internal static string z_a1146 => JavaConstants.ExtendsKeyword;
	internal static string z_a1147 => JavaConstants.ExternKeyword;
	internal static string z_a1148 => JavaConstants.FalseKeyword;
	internal static string z_a1149 => JavaConstants.FinalKeyword;
	internal static string z_a1150 => JavaConstants.FinallyKeyword;
	internal static string z_a1151 => JavaConstants.FixedKeyword;
	internal static string z_a1152 => JavaConstants.ForKeyword;
	internal static string z_a1153 => JavaConstants.FromKeyword;
	internal static string z_a1154 => JavaConstants.GetKeyword;
	internal static string z_a1155 => JavaConstants.GotoKeyword;
	internal static string z_a1156 => JavaConstants.IfKeyword;
	internal static string z_a1157 => JavaConstants.ImplementsKeyword;
	internal static string z_a1158 => JavaConstants.ImplicitKeyword;
	internal static string z_a1159 => JavaConstants.InKeyword;
	internal static string z_a1160 => JavaConstants.InstanceofKeyword;
	internal static string z_a1161 => JavaConstants.InterfaceKeyword;
	internal static string z_a1162 => JavaConstants.InternalKeyword;
	internal static string z_a1163 => JavaConstants.IsKeyword;
	internal static string z_a1164 => JavaConstants.ItemKeyword;
	internal static string z_a1165 => JavaConstants.LockKeyword;
	internal static string z_a1166 => JavaConstants.NamespaceKeyword;
	internal static string z_a1167 => JavaConstants.NativeKeyword;
	internal static string z_a1168 => JavaConstants.NewKeyword;
	/// <summary>
	/// z_a1169 reads NullKeyword while z_a1199 reads NullLiteral; they are different members, so
	/// swapping one name for the other changes which JavaConstants value a caller gets.
	/// </summary>
	internal static string z_a1169 => JavaConstants.NullKeyword;
	internal static string z_a1170 => JavaConstants.ObjectKeyword;
	internal static string z_a1171 => JavaConstants.OperatorKeyword;
	internal static string z_a1172 => JavaConstants.OutKeyword;
	internal static string z_a1173 => JavaConstants.OverrideKeyword;
	internal static string z_a1174 => JavaConstants.ParamsKeyword;
	internal static string z_a1175 => JavaConstants.PartialKeyword;
	internal static string z_a1176 => JavaConstants.PrivateKeyword;
	internal static string z_a1177 => JavaConstants.ProtectedKeyword;
	internal static string z_a1178 => JavaConstants.PublicKeyword;
	internal static string z_a1179 => JavaConstants.ReadOnlyKeyword;
	internal static string z_a1180 => JavaConstants.RefKeyword;
	internal static string z_a1181 => JavaConstants.RemoveKeyword;
	internal static string z_a1182 => JavaConstants.ReturnKeyword;
	internal static string z_a1183 => JavaConstants.SealedKeyword;
	internal static string z_a1184 => JavaConstants.SetKeyword;
	internal static string z_a1185 => JavaConstants.StaticKeyword;
	internal static string z_a1186 => JavaConstants.StructKeyword;
	internal static string z_a1187 => JavaConstants.SuperKeyword;
	internal static string z_a1188 => JavaConstants.SwitchKeyword;
	/// <summary>
	/// z_a1189 reads ThisKeyword, and z_a1130 and z_a1187 read BaseKeyword and SuperKeyword,
	/// whereas z_a1200 and z_a1201 read BaseReference and SelfReference; each name maps to exactly
	/// one member.
	/// </summary>
	internal static string z_a1189 => JavaConstants.ThisKeyword;
	internal static string z_a1190 => JavaConstants.ThrowKeyword;
	internal static string z_a1191 => JavaConstants.TrueKeyword;
	internal static string z_a1192 => JavaConstants.TryKeyword;
	internal static string z_a1193 => JavaConstants.UsingKeyword;
	internal static string z_a1194 => JavaConstants.ValueKeyword;
	internal static string z_a1195 => JavaConstants.VirtualKeyword;
	internal static string z_a1196 => JavaConstants.VoidKeyword;
	internal static string z_a1197 => JavaConstants.WhereKeyword;
	internal static string z_a1198 => JavaConstants.WhileKeyword;
	/// <summary>
	/// The keyword run ends here; 1199 to 1205 carry the same count on into the literal, reference,
	/// operator, modifier and warning members.
	/// </summary>
	internal static string z_a1199 => JavaConstants.NullLiteral;
	internal static string z_a1200 => JavaConstants.BaseReference;
	internal static string z_a1201 => JavaConstants.SelfReference;
	/// <summary>
	/// z_a1202 reads NewOperator, which is a separate member from NewKeyword behind z_a1168.
	/// </summary>
	internal static string z_a1202 => JavaConstants.NewOperator;
	internal static string z_a1203 => JavaConstants.ShadowingModifier;
	/// <summary>
	/// The two warning texts, z_a1204 and z_a1205, come last; z_a1205 is the highest number the
	/// rule yields for this table.
	/// </summary>
	internal static string z_a1204 => JavaConstants.AttributeWarning;
	internal static string z_a1205 => JavaConstants.ShadowingWarning;
}
