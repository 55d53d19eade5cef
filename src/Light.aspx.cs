/*
 * Page with an empty load handler plus static helpers: Permute swaps characters in place to
 * enumerate orderings, keeping those without '4' at index 2 or adjacent "35"/"53" in the shared
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Light : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

        }
    }
    /// <summary>
    /// Static, so it is shared by all requests and keeps growing across Permute calls.
    /// </summary>
    public static List<string> list = new List<string>();
    public static void Permute(char[] n, int beg, int end)
    {
        if (beg == end)
        {
            string str = new string(n);
            // Needs the array length to be at least 3.
            if (str[2] == '4')
            {
                return;
            }
            if (str.Contains("35")||str.Contains("53"))
            {
                return;
            }
            list.Add(str);
        }
        else
        {
            for (int i = beg; i <= end; i++)
            {
                Swap(n, beg,i);
                Permute(n, beg + 1, end);
                // Swapping back restores the order for the next choice of position beg.
                Swap(n, beg, i);
            }
        }
    }
    public static void Swap(char[] n,int a,int b)
    {
        char temp = n[a];
        n[a] = n[b];
        n[b] = temp;
    }
    /// <summary>
    /// 阶乘含0
    /// </summary>
    public static int Factorial(int n)
    {
        if (n<0)
        {
            throw new ArgumentException("不能小于0");
        }
        else if (n==0 || n==1)
        {
            return 1;
        }
        else
        {
            // Example: 4 gives 4*3*2*1 = 24; int overflows past 12.
            return n*Factorial(n-1);
        }
    }
}
