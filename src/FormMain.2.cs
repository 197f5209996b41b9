using System.Windows.Forms;


namespace ZendaRen
{
    public partial class FormMain : Form
    {
    } 
} 
