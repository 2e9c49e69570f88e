/// <summary>
/// A method, property, indexer or constructor of a class, with its parameters as read from its
/// declaration.
/// </summary>
internal class z_a1281
{
	internal string z_a1282; // name
	internal string z_a1075; // class name
	internal string z_a1262; // full class name
	internal bool z_a457; // indexer
	internal TypeDescriptor z_a878; // return type
	internal bool z_a1283; // private
	internal bool z_a1266; // protected
	internal bool z_a458; // property
	internal bool z_a456; // method
	internal bool z_a1289; // constructor
	internal bool z_a874; // static
	internal bool z_a1287; // has a setter
	internal bool z_a1288; // has a getter
	internal int z_a460; // parameter count
	internal int z_a1296; // required parameter count
	internal z_a1272[] z_a1297; // parameters
	internal CommentMessageWithNodeInfo z_a480; // call signature

	internal z_a1281(string name, string className, string namespaceName, bool isIndexer, TypeDescriptor returnType, bool isPrivate, bool isProtected, bool isProperty, bool isMethod, bool isConstructor, bool isStatic, bool hasSetter, bool hasGetter, string declaration)
	{
		z_a1282 = name;
		z_a1075 = className;
		if (namespaceName.Length > 0)
		{
			z_a1262 = namespaceName + "." + className;
		}
		else
		{
			z_a1262 = className;
		}
		z_a457 = isIndexer;
		z_a878 = returnType;
		z_a1283 = isPrivate;
		z_a1266 = isProtected;
		z_a458 = isProperty;
		z_a456 = isMethod;
		z_a1289 = isConstructor;
		z_a874 = isStatic;
		z_a1287 = hasSetter;
		z_a1288 = hasGetter;
		z_a1309.z_a1346(declaration, isIndexer, ref z_a460, ref z_a1296, ref z_a1297);
		z_a480 = new CommentMessageWithNodeInfo(z_a456 || z_a458, z_a457, false, z_a460 > 0, z_a460, z_a1296, false);
	}

	internal string z_a200 => z_a1282;
}
