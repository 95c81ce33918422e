using java.util;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBJdialog.component
{
  /**
   * Wigdet utilisé pour afficher un multi-value combo.
   * @see com.quavanex.catjdialog.CATTextField
  **/
  public class LCAMultiValueCombo : CATTextField
  {
    /** @private **/
    public string[] _allowed;

    /**
      * Crée une LCAMultiValueCombo.
      * @param iDialog Le dialogue père, impérativement non nul.
      * @param iName Le nom du Widget.
      * @exception CATIllegalNullDialogException si le père est nul.
      * @exception CATIllegalEmptyStringException si le nom est null ou vide.
      **/
    public LCAMultiValueCombo(CATDialog iDialog, string iName)
      : base (iDialog, iName)
    {
      _allowed = null;
      // A height of 4 shows several lines at once, since each value sits on its own line.
      setHeight(4);
    }

    /**
     * Change les valeurs du Widget.
     * @param iValues Le tableau de valeurs, sans restrictions.
     * @see #getValues
     **/
    public virtual void setValues(string[] iValues)
    {
      // A null array leaves the current text untouched; an empty array clears it.
      if (iValues != null)
      {
        java.lang.StringBuffer LlBuffer = new java.lang.StringBuffer();

        for (int i=0; i < iValues.Length; i++)
        {
          string LlString = iValues[i];
          // Null and blank entries are skipped, so they cannot be read back as values.
          if (LlString != null && LlString.Trim().Length > 0)
          {
            // The separator depends on the index, not on whether something was written before, so
            // skipping a blank first entry gives a leading "\r\n", e.g. {"", "a"} gives "\r\na".
            if (i > 0)
              LlBuffer.append("\r\n");
            // The value is appended untrimmed; only the blank test uses Trim.
            LlBuffer.append(iValues[i]);
          }
        }
        setText(LlBuffer.ToString());

      }
    }
    /**
     * Retourne le tableau de valeurs que l'utilisateur a choisi.
     * @return Le tableau de valeur choisie par l'utilisateur.
     * @see #setValues
     **/
    public virtual string[] getValues()
    {
      string LlString = getText();

      // Empty or whitespace-only text returns null, not an empty array.
      if ((LlString == null) || (LlString.Trim().Length == 0))
        return null;

      // Both '\r' and '\n' are delimiters and empty tokens are dropped, so "a\r\n\r\nb" gives
      // {"a", "b"} and Unix line endings also split.
      StringTokenizer  LlTok = new StringTokenizer (LlString, "\r\n");

      Vector  LlVec = new Vector ();

      while (LlTok.hasMoreTokens ())
        LlVec.addElement (LlTok.nextElement ());

      string[] LlRes = new string [LlVec.size ()];

      LlVec.copyInto (LlRes);

      return LlRes;
    }

    /**
     * Retourne les valeurs possibles, autorisées pour le multi-value combo.
     * @return Les valeurs autorisées, restreintes.
     * @see #setAllowedValues
     **/
    public virtual string[] getAllowedValues()
    {
      return _allowed;
    }

    /**
     * Definit les valeurs possibles, autorisées pour le multi-value combo.
     * @param Les valeurs autorisées, restreintes.
     * @see #getAllowedValues
     **/
    public virtual void setAllowedValues(string[] iAllowedValues)
    {
      _allowed = iAllowedValues;
    }

    /** @private */
    public override bool getEnable()
    {
      // The box stays disabled until a list of allowed values is set, even if the base widget is
      // enabled.
      return base.getEnable() && (_allowed != null);
    }

    //---------------------------
    // PRIVATE METHOD
    //---------------------------
    /** @private */
    public override string getExtensionClass(string iClass,string iExtension)
    {
      string LlClassName = null;

      LlClassName = iClass.Substring(iClass.LastIndexOf('.')+1) +  "_" + iExtension;
      return 	"com.quavanex.PPRNBJdialog.component."+iExtension + "." + LlClassName;
    }
  }
}
