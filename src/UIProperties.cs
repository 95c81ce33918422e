using System.Runtime.CompilerServices;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.resource;
using com.quavanex.PPRNBbase.utils;
using java.util;

namespace com.quavanex.PPRNBJdialog
{
/**
 * Base Property manager class to handle properties files in
 * order to have exact description of particular UIProperties like menus, etc.
 * <br> This is the super class and methods for this class should be defined in order
 * <br> to manage and have a consistent behavior of properties managers
 */
public class UIProperties {
	public static CATTrace _trace = CATTrace.getTrace("UIProperties");
	public JExtProperties _properties = null;
	public string _repoName = null;
	public Hashtable _propTable = new Hashtable();

	/**
	 * Define the Property Manager to look
	 * <br><br> This is the main constructor
	 * @param session (CATSession)
	 * @param name of the property file ( "properties/name.properties")
	 */
	public UIProperties(string propertyName) : this(CATSession.getCurrentSession(), propertyName) {
	}
	public UIProperties(CATSession session, string propertyName) {
		// The file is read from "properties/<name>.properties", relative to the working directory.
		string sep = java.lang.System.getProperty("file.separator");
		string name = "properties" + sep + propertyName + ".properties";
		try {
			_properties = new JExtProperties(name, null);
		} catch (java.io.IOException e) {
			// When the read fails, _properties stays null, and later lookups will throw.
			e.printStackTrace();
		}
		_repoName = propertyName;
	}
	/**
	 * @param String name of the property list
	 * @return the hashtable containing the properties key,value
	 * <br><br>with the key as the name of the property, and the value is a property name
	 * meant to be the real properties definition
	 */
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual Enumeration getPropNameList(string prop) {
		return getPropNameList(prop, false);
	}

	/**
	 * @param String name of the property list
	 * @return the hashtable containing the properties key,value
	 * <br><br>with the key as the name of the property, and the value is a property name
	 * meant to be the real properties definition
	 */
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual Enumeration getPropNameList(string prop, bool sort) {
		// Results are cached in _propTable per list name; a subclass can fill an entry beforehand
		// with a Vector.
		object prop_obj = _propTable.get(prop);
		_trace.println("getPropNameList ["+prop+"]="+prop_obj);
		if (prop_obj==null) {
			// The list is built from "prop"=n, entries "prop.i", and values under "prop.<entry>";
			// a missing value is stored as "".
			int size = _properties.getIntProperty(prop);
			Hashtable h = new Hashtable();
			for (int i=0;i<size;i++) {
				string temp = _properties.getProperty(prop+"."+i);
				string value = _properties.getProperty(prop+"."+temp);
				// The raw entry is used to look up the value, while its decoded form becomes the
				// key.
				string uiName = EncodeDecodeString.decode(temp);
				if (value!=null)
				h.put(uiName, value);
				else
				h.put(uiName, "");
			}
			_propTable.put(prop, h);
			prop_obj=h;
		}
		int size2=0;
		Enumeration names=null;

		if (prop_obj is Hashtable) {
		   size2= ((Hashtable)prop_obj).size();
		   names=((Hashtable)prop_obj).keys();
      }
		else if (prop_obj is Vector) {
			size2 = ((Vector)prop_obj).size();
			names= ((Vector)prop_obj).elements();
      }

      // Without sorting, Hashtable keys come in no fixed order.
      if (sort) {
         object[] tab = new object[size2];

         // copie les names dans tab
         int i=0;
         while (names.hasMoreElements() && i<size2) {
             tab[i]= names.nextElement();
             i++;
         }

         // Trie tab
         CATSortServices.sort(tab, CATSortServices.getStringComparator(true), true);

         // recopie le tri dans un Vector
         Vector sortnames= new Vector(size2);
         i=0;
         while (i<size2) {
            sortnames.addElement(tab[i]);
            i++;
         }

         return sortnames.elements();
      }

      return names;
	}

	public virtual string getPropValue(string prop, string name) {
	    if (_trace.isActivated()) _trace.println("getPropValue> prop="+prop+" name="+name+"<");
		// Called only to fill the cache; it throws if the entry was stored as a Vector.
		Enumeration en = getPropNameList(prop);
		Hashtable h = (Hashtable)_propTable.get(prop);
		return (string)h.get(name);
	}
}
}
