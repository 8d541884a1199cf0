<%@ Page Language="C#" Codebehind="uLogin.aspx.cs" Inherits="person.uLogin" %>


<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>会员登录</title>
    <link href="style.css" rel="stylesheet" type="text/css" />
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    
    <form id="form1" runat="server">
    <div>
    <table>
      <tr>
        <td>
        <asp:TextBox ID="tname" runat="server" Height="27px" Width="135px"></asp:TextBox></td>
      </tr>
      <tr>
        <td>
        <asp:TextBox ID="tpass" runat="server" Height="27px" Width="135px" TextMode="Password"></asp:TextBox></td>
      </tr>
      <tr>
        <td  bgcolor="#F0F5F9" style="width: 86px; height: 38px"  >&nbsp;</td>
        <td bgcolor="#F0F5F9" style="width: 193px; height: 38px" >&nbsp;
        <asp:Button ID="Button1" runat="server" Text="登录" Height="24px" Width="59px" OnClick="Button1_Click" />        
            <a href="index.aspx"><span style="color: #0000ff; text-decoration: underline">返回首页</span></a></td>
      </tr>
    </table>
    </div>
    </form>
</body>
</html>
