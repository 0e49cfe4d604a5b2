using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

/// <summary>
/// ~/User/Game/Default.aspx 的控件
/// </summary>
public partial class User_Game_Default
{
    protected HtmlGenericControl part1;
    protected DropDownList GameArea;
    protected TextBox GameNum;
    protected DropDownList payPlat;
    protected Button next;
    protected Panel otherCard;
    protected DropDownList otherCardfaceno;
    protected TextBox otherCardno;
    protected TextBox otherCardPwd;
    protected Panel yeeCard;
    protected DropDownList cardNum;
    protected Panel notCard;
    protected DropDownList notCardfaceno;
    protected Button BtnSubmit;
}
