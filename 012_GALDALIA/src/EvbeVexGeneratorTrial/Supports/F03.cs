/*
 * Holds a pair of strings that are set at construction and never changed. It offers them as text,
 * as a parsed integer and as a list of character codes.
 */
using System;
using System.Collections;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
    internal class D02
    {
        private string m_aiStr;
        private string m_dataContent;


        public D02(string aiStr, string dataContent)
        {
            this.m_aiStr = aiStr;
            this.m_dataContent = dataContent;
        }


        public string getAIStr()
        {
            return m_aiStr;
        }


        public string getDataContent()
        {
            return m_dataContent;
        }


        public int getAIValue()
        {
            int ai = 0;
            // Any parse failure, null included, yields 0, so a non-numeric string cannot be told
            // apart from "0".
            try
            {
                ai = System.Int32.Parse(m_aiStr);
                return ai;
            }
            catch (System.Exception)
            {
            }
            return 0;
        }

        public ArrayList getDataContentArray()
        {
            if (m_dataContent == null)
            {
                return null;
            }
            if (m_dataContent.Length == 0)
            {
                return null;
            }
            // Each char is boxed as its UTF-16 code, so "01" gives 48 and 49.
            ArrayList dataContentArray = new ArrayList();
            for (int i = 0; i < m_dataContent.Length; i++)
            {
                dataContentArray.Add((int)m_dataContent[i]);
            }
            return dataContentArray;
        }
    }
}
