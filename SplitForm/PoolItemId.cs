/*
 * Holds a key of up to three dot-separated parts: source, company index and product index. The
 * string constructor splits a key into these parts, TheKey joins them back, and Compare parses
 * another key and scores how closely it matches.
 */
using System;

namespace SplitForm {
  public class PoolItemID {
    public static char Delimeter = '.';
    public string Source;
    public string CompanyIndex;
    public string ProductIndex;

    public PoolItemID(string source, string c_index, string p_index) {
      Source = source;
      CompanyIndex = c_index;
      ProductIndex = p_index;
    }
    public PoolItemID(string the_key) {
      Source = string.Empty;
      CompanyIndex = string.Empty;
      ProductIndex = string.Empty;
      // An empty key leaves all parts empty, and so does a key with four or more segments, since
      // no case matches.
      if( the_key.Length > 0 ) {
        string[]  keylist = the_key.Split(Delimeter);
        switch( keylist.Length ) {
          case 1 :
            ProductIndex = keylist[0];
          break;
          case 2 :
            CompanyIndex = keylist[0];
            ProductIndex = keylist[1];
          break;
          case 3 :
            Source = keylist[0];
            CompanyIndex = keylist[1];
            ProductIndex = keylist[2];
          break;
        }
      }
    }
    public string TheKey {
      get {
        string  the_key = string.Empty;
        // Without a product the key is empty, and a source is kept only alongside a company;
        // source "s" with product "p" and no company gives "p".
        if( ProductIndex.Length > 0 ) {
          if( CompanyIndex.Length > 0 ) {
            if( Source.Length > 0 )
              the_key = Source + Delimeter +  CompanyIndex + Delimeter + ProductIndex;
            else
              the_key = CompanyIndex + Delimeter + ProductIndex;
          }
          else {
            the_key = ProductIndex;
          }
        }
        return the_key;
      }
    }
    public int Compare(string the_key) {
      int retcode = 0;
      PoolItemID  item = new PoolItemID(the_key);
      // The score runs from 5 down to 0, with the closest match tested first; "s.c.p" against
      // "t.c.p" gives 4 because only the source differs.
      if( Source == item.Source && CompanyIndex == item.CompanyIndex && ProductIndex == item.ProductIndex )
        retcode = 5; // all equal
      else if( CompanyIndex == item.CompanyIndex && ProductIndex == item.ProductIndex )
        retcode = 4;
      else if( ProductIndex == item.ProductIndex )
        retcode = 3;
      else if( CompanyIndex == item.CompanyIndex )
        retcode = 2;
      else if( Source == item.Source )
        retcode = 1;
      return retcode;
    }
    
  }
}
