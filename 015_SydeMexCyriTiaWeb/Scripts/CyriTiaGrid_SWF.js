// The browser side of TOLAPGrid: it sends the grid's commands to the server through the page's
// callback (provide_cell_data, which the grid registers) and puts the HTML the server answers
// into the page. Commands are the ones the grid's server code reads (RaiseCallbackEvent):
// "drill|p|h|l|c|<cell>", "valuesort|<column>", "HIERARCHY|...", "PIVOT|<name>|<area>|<position>",
// "GMSR|<measure>", "cmfilter|<measure>|...", "cfilter|<level>|...", "modifycomment|...", "creategroup|...", and the
// context menu's "RENDER_CONTEXT_MENU|<cell>" (showmenu) with the commands of its items.

var is_radar_page = false;
var HasSeparatedControls = false;
var esid = {};
var CyriTiaCallbackBusy = false;

// The commands of the drill buttons of the member cells (TOLAPGrid.RenderInternalGrid).
var CyriTiaDrillCodes = { 2300: "p", 3300: "c", 4300: "l", 5300: "h" };

function CyriTiaElement(id) { return document.getElementById(id); }

// The grid (its outer element) and the part of it that holds the cells.
function CyriTiaGridArea() {
    var divs = document.getElementsByTagName("div");
    for (var i = 0; i < divs.length; i++)
        if (divs[i].id && divs[i].id.indexOf("PanelID") == 0 && /InternalGrid$/.test(divs[i].id)) return divs[i];
    return null;
}

function CyriTiaPivotArea() {
    var divs = document.getElementsByTagName("div");
    for (var i = 0; i < divs.length; i++)
        if (divs[i].id && divs[i].id.indexOf("PanelID") == 0 && /Pivot$/.test(divs[i].id)) return divs[i];
    return null;
}

// A floating layer for the dialogs the server sends (hierarchy editor, filter settings).
function CyriTiaDialog() {
    var d = CyriTiaElement("CyriTiaDialogLayer");
    if (!d) {
        d = document.createElement("div");
        d.id = "CyriTiaDialogLayer";
        d.style.position = "absolute";
        d.style.left = "60px";
        d.style.top = "60px";
        d.style.background = "#FFFFFF";
        d.style.border = "1px solid #808080";
        d.style.padding = "4px";
        document.body.appendChild(d);
    }
    d.style.display = "";
    return d;
}

function CyriTiaCloseDialog() {
    var d = CyriTiaElement("CyriTiaDialogLayer");
    if (d) { d.innerHTML = ""; d.style.display = "none"; }
}

// Shows the grid once the page is there (the grid starts hidden in IE).
function showgrid() {
    var tables = document.getElementsByTagName("table");
    for (var i = 0; i < tables.length; i++)
        if (tables[i].getAttribute("VISIBILITY") == "hidden") tables[i].style.visibility = "visible";
}

// Each grid's object, CyriTiaGrid_<ClientID> (the cube structure tree and the menus call it).
function CyriTiaMakeProxies() {
    var divs = document.getElementsByTagName("div");
    for (var i = 0; i < divs.length; i++) {
        var m = /^PanelID(.+)InternalGrid$/.exec(divs[i].id || "");
        if (m && !window["CyriTiaGrid_" + m[1]]) window["CyriTiaGrid_" + m[1]] = CyriTiaGridProxy(m[1]);
    }
}

if (window.addEventListener) {
    window.addEventListener("load", showgrid, false);
    window.addEventListener("load", CyriTiaMakeProxies, false);
}

// Sends a command of the grid to the server; do_callb gets the answer.
function ExecRenderCallback(arg) {
    if (CyriTiaCallbackBusy) return;
    CyriTiaCallbackBusy = true;
    document.body.style.cursor = "wait";
    provide_cell_data(null, null, arg.replace(/\|/g, "<!$%>"));
}

// The drill buttons (2300..5300 with the cell's name), a click on a column of data (its cell
// index and column: sorts by the column's values) and the filter buttons of the level captions
// (300/1300 with the hierarchy's unique name).
function OLAPGridCallback(code, arg) {
    if (CyriTiaDrillCodes[code]) { ExecRenderCallback("drill|" + CyriTiaDrillCodes[code] + "|" + arg); return; }
    if (code == 300 || code == 1300) { ExecRenderCallback("HIERARCHY|" + arg); return; }
    ExecRenderCallback("valuesort|" + arg);
}

function CyriTiaCancelCallback() {
    CyriTiaCallbackBusy = false;
    document.body.style.cursor = "";
}

// The server's answer: the grid's cells (with the pivot areas after C_CELLTREE when the layout
// changed), a dialog, or an error report.
function do_callb(result, context) {
    CyriTiaCancelCallback();
    if (result == null || result == "") return;
    if (result.indexOf("RADARERROR") == 0 || result.indexOf("<!--SydeMex.CyriTia.ERROR-->") >= 0) {
        CyriTiaDialog().innerHTML = result.replace(/^RADARERROR/, "") +
            "<div><button type='button' onclick='CyriTiaCloseDialog()'>OK</button></div>";
        return;
    }
    var cmd = context ? String(context).replace(/<!\$%>/g, "|").split("|")[0] : "";
    if (cmd == "HIERARCHY" && result.indexOf("<table") != 0 && result.indexOf("<!--SydeMex.CyriTia.C_CELLTREE-->") < 0) {
        // the member tree alone (after a tick or an opened member) replaces the dialog's tree
        var tree = result.indexOf("<ul") == 0 ? CyriTiaDialog().querySelector("[id$='_HierarchyEditorTree']") : null;
        (tree || CyriTiaDialog()).innerHTML = result;
        return;
    }
    if (cmd == "RENDER_CONTEXT_MENU") {
        // the cell's context menu, where the right click was
        var menu = CyriTiaDialog();
        menu.style.left = CyriTiaMenuAt.x + "px";
        menu.style.top = CyriTiaMenuAt.y + "px";
        menu.innerHTML = result;
        return;
    }
    if (cmd == "GMSR" || cmd == "GLVL" || cmd.indexOf("DCREATE") == 0 || cmd.indexOf("DEDIT") == 0) {
        CyriTiaDialog().innerHTML = result;
        return;
    }
    CyriTiaCloseDialog();
    var parts = result.split("<!--SydeMex.CyriTia.C_CELLTREE-->");
    var grid = CyriTiaGridArea();
    if (grid) grid.innerHTML = parts[0];
    if (parts.length > 1) {
        var pivot = CyriTiaPivotArea();
        if (pivot) pivot.innerHTML = parts[1].split("<!--SydeMex.CyriTia.C_FILTER-->")[0];
    }
    // the pivot controls placed apart from the grid (TPivotControl) get their parts of the answer
    var panels = { CPPAGE: "pagePivotPanel", CPROW: "rowPivotPanel", CPCOL: "columnPivotPanel", CPMEASURE: "measuresPivotPanel" };
    var separated = result.split(/<!--SydeMex\.CyriTia\.(CPPAGE|CPROW|CPCOL|CPMEASURE)-->/);
    for (var i = 1; i + 1 < separated.length; i += 2)
        if (CyriTiaElement(panels[separated[i]])) CyriTiaElement(panels[separated[i]]).innerHTML = separated[i + 1];
    showgrid();
}

function do_callb_error(message, context) {
    CyriTiaCancelCallback();
    CyriTiaDialog().innerHTML = "<pre>" + message + "</pre><button type='button' onclick='CyriTiaCloseDialog()'>OK</button>";
}

// The hierarchy editor (member filter): its commands go back with the hierarchy's name.
function CyriTiaHierarchyEditor(gridId, command, name, value) {
    var arg = "HIERARCHY|" + command;
    if (name !== undefined) arg += "|" + name;
    if (value !== undefined) arg += "|" + value;
    if (command == "ALL") CyriTiaCloseDialog();
    ExecRenderCallback(arg);
}

// The check boxes of the cube structure tree show or hide a measure, or put a hierarchy on the
// rows (or off the axes).
function postBackAlt(name, isMeasure) {
    var e = window.event, box = e ? (e.target || e.srcElement) : null;
    var on = box ? box.checked : true;
    ExecRenderCallback("PIVOT|" + name + "|" + (on ? (isMeasure ? "COLUMNS" : "ROWS") : "TREE"));
}

// The filter button of a measure in the pivot area opens its filter settings.
function popup(measure) { ExecRenderCallback("GMSR|" + measure); }

// The level filter dialog (TFilterConditionDialog): OK sets the level's filter as the Silverlight
// client does ("cfilter|<level>|<type>|<condition>|<first value>|<measure>|<second value>").
function FormFilterConditionOkClick(level, type, condition) {
    var measure = CyriTiaElement("_AttrsName"), second = CyriTiaElement("_ed2");
    ExecRenderCallback("cfilter|" + level + "|" + type + "|" + condition + "|" + CyriTiaElement("_ed1").value + "|" +
        (measure ? measure.value : "") + "|" + (second ? second.value : ""));
    return false;
}

function FormFilterConditionCancelClick() {
    CyriTiaCloseDialog();
    return false;
}

// The measure filter dialog (TFilterConditionDialog): OK sets the measure's filter ("cmfilter"),
// Cancel clears it ("resetcmfilter"); the second value shows for the range conditions only.
function FormMeasureFilterConditionOkClick(measure) {
    var facts = CyriTiaElement("_rbNo");
    ExecRenderCallback("cmfilter|" + measure + "|" + CyriTiaElement("_OperationsCombo").value + "|" + CyriTiaElement("_ed1").value +
        "|" + CyriTiaElement("_Value2").value + "|" + (facts && facts.checked ? "1" : "0"));
    return false;
}

function FormMeasureFilterConditionCancelClick(measure) {
    ExecRenderCallback("resetcmfilter|" + measure);
    return false;
}

function rsFilterOpChanged(select, second) {
    var range = select.value == "fcBetween" || select.value == "fcNotBetween";
    CyriTiaElement(second).style.display = range ? "" : "none";
    CyriTiaElement("_Cell1").style.display = range ? "" : "none";
}

// A right click on a cell of the grid asks for the cell's context menu (showmenu, which the grid
// registers); the menu's items call the three functions below with their commands.
var CyriTiaMenuAt = { x: 0, y: 0 };
document.addEventListener("contextmenu", function (e) {
    var grid = CyriTiaGridArea(), cell = e.target;
    while (cell && cell != grid && !(cell.getAttribute && cell.getAttribute("svpos"))) cell = cell.parentNode;
    if (!grid || !cell || cell == grid || !grid.contains(cell)) return;
    e.preventDefault();
    CyriTiaMenuAt = { x: e.pageX, y: e.pageY };
    showmenu(null, null, cell.getAttribute("svpos"));
});

// The menu's dialog commands under the names the grid's server code reads (TOLAPGrid.PostbackCommandsAndCallbackResult.cs).
var CyriTiaDialogCommands = { showfiltersettings: "GLVL", showmfiltersettings: "GMSR", createcalculatedmember: "DCREATEMEMBER",
    editcalculatedmember: "DEDITMEMBER", createcalculatedmeasure: "DCREATECALC", editcalculatedmeasure: "DEDITCALC" };

function JSFunctionCall(command) {
    var parts = command.split("|");
    if (CyriTiaDialogCommands[parts[0]]) parts[0] = CyriTiaDialogCommands[parts[0]];
    CyriTiaCloseDialog();
    ExecRenderCallback(parts.join("|"));
}

function CBFunctionCall(command) { CyriTiaCloseDialog(); ExecRenderCallback(command); }

var QueryStringCall = CBFunctionCall;

// Dragging a hierarchy between the pivot areas (the grid's own areas: RV and the drop listeners;
// the pivot controls: pivotControl*): the drop sends PIVOT with the area the item was dropped on.
var CyriTiaDragged = null;
var RV = {
    onDragging: function (area, index, element) {
        // the item's name is the one its mouse-over gave (RV.hover)
        CyriTiaDragged = { area: area, index: index, name: RV.hovered };
        var e = window.event;
        if (e && e.dataTransfer) e.dataTransfer.setData("text", RV.hovered);
    },
    hover: function (name, e) { if (name != -1) RV.hovered = name; },
    hideSubMenu: function (element, e) { },
    clickedFilterButton: function (name, e) { ExecRenderCallback("HIERARCHY|" + name); return false; }
};

// The grid's own areas (PivotRowArea<grid>, PivotColumnArea..., PivotPageArea...) take the drop.
function CyriTiaDropArea(element) {
    var areas = { Row: "ROWS", Column: "COLUMNS", Page: "PAGES" };
    for (; element; element = element.parentNode) {
        var m = /^Pivot(Row|Column|Page)Area/.exec(element.id || "");
        if (m) return areas[m[1]];
    }
    return null;
}
document.addEventListener("dragover", function (e) {
    if (CyriTiaDragged && CyriTiaDragged.area && CyriTiaDropArea(e.target)) e.preventDefault();
});
// Dropped on an item of an area, the hierarchy takes that item's place (its index, which the
// item's ondragstart gives RV.onDragging); elsewhere in the area it goes last.
document.addEventListener("drop", function (e) {
    var area = CyriTiaDropArea(e.target), item = e.target, at = null;
    if (!CyriTiaDragged || !CyriTiaDragged.area || !CyriTiaDragged.name || !area) return;
    e.preventDefault();
    for (; item && !at && item.getAttribute; item = item.parentNode)
        at = /RV\.onDragging\([^,]*,\s*(\d+)/.exec(item.getAttribute("ondragstart") || "");
    ExecRenderCallback("PIVOT|" + CyriTiaDragged.name + "|" + area + (at ? "|" + at[1] : ""));
    CyriTiaDragged = null;
});

// A pivot control's item names its hierarchy (or measure) first in its hierarchyid (measureid)
// attribute; the panel is the control's element (pagePivotPanel, rowPivotPanel, columnPivotPanel).
function pivotControlDrag(e, element, panel, index) {
    var name = (element.getAttribute("hierarchyid") || element.getAttribute("measureid")).split(";")[0];
    CyriTiaDragged = { panel: panel, index: index, name: name };
    if (e.dataTransfer) e.dataTransfer.setData("text", name);
}

function pivotControlDrop(e, panel) {
    if (!CyriTiaDragged || !CyriTiaDragged.name) return;
    e.preventDefault();
    var areas = { pagePivotPanel: "PAGES", rowPivotPanel: "ROWS", columnPivotPanel: "COLUMNS" };
    ExecRenderCallback("PIVOT|" + CyriTiaDragged.name + "|" + (areas[panel && panel.id] || "ROWS"));
}
document.addEventListener("dragover", function (e) {
    for (var element = e.target; element && CyriTiaDragged; element = element.parentNode)
        if (/^(page|row|column)PivotPanel$/.test(element.id || "")) { e.preventDefault(); return; }
});

function pivotDropMeasures(panel) { }

// The filter button of a pivot control's item opens the hierarchy editor (as the grid's own areas do).
var MouseSimulator;
function LoadPanelHierarchyEditor(name) { RV.clickedFilterButton(name); }

function pivotControlDragEnd() { CyriTiaDragged = null; }

// The tree of the cube structure (escb: its callback; MenuClick: its clicks).
function escb(result, context) { do_callb(result, context); }

function CyriTiaGridProxy(id) {
    return {
        MenuClick: function (e) { return true; },
        modifyComment: function (cell, prompt, text) {
            var t = window.prompt(prompt, text);
            if (t != null) ExecRenderCallback("modifycomment|" + cell + "|" + t);
        },
        createGroup: function (cell, prompt, name) {
            var t = window.prompt(prompt, name);
            if (t != null) ExecRenderCallback("creategroup|" + cell + "|" + t);
        },
        renameGroup: function (cell, prompt, name) {
            var t = window.prompt(prompt, name);
            if (t != null) ExecRenderCallback("renamegroup|" + cell + "|" + t);
        },
        // Show only top/bottom, Other...: the count asked for goes as the menu's own counts do
        // ("showtop|<count>|<column>|<row>"; the menu gives the row first).
        customThreshold: function (title, prompt, command, row, column) {
            var t = window.prompt(prompt, "");
            if (t != null && t != "") ExecRenderCallback(command + "|" + t + "|" + column + "|" + row);
        },
        // The calculated measure and member dialogs (TMakeCalculated): OK sends what they hold
        // ("applycalcmeasure|<measure>|<caption>|<format>|<expression>",
        // "applycalcmember|<level>|<member>|<caption>||<expression>"), Cancel closes them.
        UpdateMeasureCalc: function (measure) {
            var caption = CyriTiaElement("calctxtDisplayName");
            ExecRenderCallback("applycalcmeasure|" + measure + "|" + (caption ? caption.value : "") + "|" +
                CyriTiaElement("calctxtDefaultFormat").value + "|" + CyriTiaElement("calcmemoExpression").value);
        },
        UpdateMemberCalc: function (level, member) {
            var caption = CyriTiaElement("calctxtDisplayName");
            ExecRenderCallback("applycalcmember|" + level + "|" + member + "|" + (caption ? caption.value : "") + "||" +
                CyriTiaElement("calcmemoExpression").value);
        },
        ClosePopup: function () { CyriTiaCloseDialog(); }
    };
}

// $find(clientID) and CyriTiaGrid_<clientID> give the grid's object (the context menus call it).
if (typeof $find == "undefined") {
    var $find = function (id) {
        return window["CyriTiaGrid_" + id] || (window["CyriTiaGrid_" + id] = CyriTiaGridProxy(id));
    };
}
