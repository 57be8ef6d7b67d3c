/*
 * Keeps an ordered list of ControlEntry records that are added by type, value and position, and
 * looks them up by linear search. Each getter returns the first entry whose type matches its
 * constant, plus the position for ECI entries, or null when none matches. reset empties the list
 * for reuse.
 */
namespace EvbeVexGeneratorTrial.Supports
{
	class ControlItemList
	{
		  
		  private System.Collections.ArrayList ctrlList;
		  
		  public ControlItemList()
		  {
			  ctrlList = new System.Collections.ArrayList() ;
            
		  }
        public void reset()
        {
            ctrlList.Clear();
        }
		  public void addCtrlItem(int type, int value, int pos)
		  {
            ControlEntry ctrl = new ControlEntry(type,value,pos);
			  ctrlList.Add(ctrl);
		  }
          /// <summary>
          /// Matches on type alone, so when a type was added more than once, the earliest entry
          /// wins.
          /// </summary>
          public ControlEntry getCtrlItem(int codeVal)
		  {
                for (int i = 0; i < ctrlList.Count; i++)
                {
                    ControlEntry  ctrl = (ControlEntry)ctrlList[i];
				   if (ctrl.getType() == codeVal)
				   {
					  return ctrl;
				   }
				}
			  return null;
		  }
		  
		  public ControlEntry getECICtrlItem(int pos)
		  {
                for (int i = 0; i < ctrlList.Count; i++)
                {
					
                    ControlEntry ctrl = (ControlEntry)ctrlList[i];
				   // Both the type and the position must match; an entry of the right type at
				   // another position is skipped.
				   if (ctrl.getType() == 2753024 && ctrl.getPos() == pos)
				   {
					  return ctrl;
				   }
				}
			  return null;
		  }
		  
		  public ControlEntry getFNC1CtrlItem()
		  {
            for (int i = 0; i < ctrlList.Count; i++)
				{
                    ControlEntry ctrl = (ControlEntry)ctrlList[i];
				   // Any one of three type codes counts as a match, and whichever comes first in
				   // the list is returned.
				   if (ctrl.getType() == 2753538 || ctrl.getType() == 2753537 || ctrl.getType() == 2753536)
				   {
					  return ctrl;
				   }
				}
			  return null;
		  }
		  
		  public ControlEntry getMacroCtrlItem()
		  {
            for (int i = 0; i < ctrlList.Count; i++)
				{
                    ControlEntry ctrl = (ControlEntry)ctrlList[i];
				   if (ctrl.getType() == 2756608)
				   {
					  return ctrl;
				   }
				}
			  return null;
		  }
		  
		  public ControlEntry getFileIdCtrlItem()
		  {
            for (int i = 0; i < ctrlList.Count; i++)
				{
                    ControlEntry ctrl = (ControlEntry)ctrlList[i];
				   if (ctrl.getType() == 2756609)
				   {
					  return ctrl;
				   }
				}
			  return null;
		  }
	}
}
