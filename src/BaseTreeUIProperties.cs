using System.Runtime.CompilerServices;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.catjsystem;
using java.util;

namespace com.quavanex.PPRNBJdialog
{
/**
 * Classe definissant l'arborescence de base
 * <br><br> Cette classe utilisee pour PSE est un singleton pour l'instant (v5.0)
 */
public class BaseTreeUIProperties : UIProperties {
	public static BaseTreeUIProperties _TreeUIproperties = null;

	/**
	 * @param nom du fichier properties
	 */
	private BaseTreeUIProperties(string propertyName) : base(propertyName) {
		_trace.println("BaseTreeUIProperties propertyName=" + propertyName);
		// "RootList" gives the count n, and entries "RootList.0" to "RootList.(n-1)" are decoded
		// in that order.
		int size = _properties.getIntProperty("RootList");
		_trace.println("BaseTreeUIProperties listSize=" + size);
		Vector roots = new Vector(size);
		for (int i=0;i<size;i++) {
			string temp = _properties.getProperty("RootList." + i);
			string actionName = EncodeDecodeString.decode(temp);
			roots.addElement(actionName);
		}
		// Stored as a Vector, so getPropNameList returns these roots in file order rather than as
		// Hashtable keys.
		_propTable.put("RootList", roots);
		try {
			// An access error while loading the roots is only traced, so the instance is still
			// built and kept.
			com.quavanex.PPRNBregistry.services.tree.PPRTreeRootList.loadTreeRootList(CATSession.getCurrentSession().getEnv(), _repoName, null, roots);
			} catch (com.quavanex.PPRNBbase.exception.CATPPRAccessError ex) {
				_trace.printStackTrace(ex);
			}
	}
	/**
	 * @return Creation de l'objet uniquement au premier appel.
	 * <br> Cette methode est destinee a etre appele en premier pour ainsi instancier l'objet initial.
	 */
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static BaseTreeUIProperties getBaseTreeUIProperties() {
		// Built on the first call only; later calls return the same instance, even from another
		// session.
		if (_TreeUIproperties == null) {
			_TreeUIproperties = new BaseTreeUIProperties("BaseTree");
		}
		return _TreeUIproperties;
	}
	/**
   	 * Permet de forcer la recration du PPRNTreeUIProperties en cours puisque ce sont des singleton
	 * @return Creation de l'objet
	 *
	 */
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static BaseTreeUIProperties updateBaseTreeUIProperties() {
		// Always replaces the shared instance and rereads the file; callers holding the old one
		// keep stale data.
		_TreeUIproperties = new BaseTreeUIProperties("BaseTree");

		return _TreeUIproperties;
	}
}
}
