// The browser side of TOLAPToolbox: the functions its rendered HTML calls, those of the login
// window of the connect button (TConnectToolboxButton.RenderContents and RenderLoginWindow).
// The window's lists are filled from the toolbox's callback answers (TOLAPToolbox
// RaiseCallbackEvent): "D" and the databases, "C" and the cubes (names split by "|"), "R" or
// "Rr" and an error message.

var GridClientAPI = {
    // The connect button opens the login window.
    ShowLoginWindow: function (text, element, e) {
        document.getElementById("_LoginPanel").style.display = "";
    },
    // A new server or database clears the last error; the callback that follows asks for the lists.
    LoginWindowServerName_OnChange: function (element, e) {
        GridClientAPI.SetError("");
    },
    LoginWindowDatabaseName_OnChange: function (element, e) {
        GridClientAPI.SetError("");
    },
    // Cancel closes the window without posting the page.
    LoginWindowCancelButton_Click: function (element, e) {
        document.getElementById("_LoginPanel").style.display = "none";
        if (e && e.preventDefault) e.preventDefault();
    },
    SetError: function (text) {
        var span = document.getElementById("_LoginPanelErrorString");
        if (span) span.innerHTML = text;
    },
    FillList: function (id, names) {
        var list = document.getElementById(id);
        if (!list) return;
        list.options.length = 0;
        for (var i = 0; i < names.length; i++) list.options[list.options.length] = new Option(names[i], names[i]);
    }
};

// The answer of the login window's callbacks.
function fOwner_DoCallBack(result, context) {
    if (!result) return;
    if (result.charAt(0) == "D") GridClientAPI.FillList("_LoginPanelDatabaseName", ("|" + result.substring(1)).split("|"));
    else if (result.charAt(0) == "C") GridClientAPI.FillList("_LoginPanelCubeName", result.substring(1).split("|"));
    else if (result.indexOf("Rr") == 0) GridClientAPI.SetError(result.substring(2));
    else if (result.charAt(0) == "R") GridClientAPI.SetError(result.substring(1));
    else GridClientAPI.SetError(result);
}
