#!/usr/bin/env python3
"""Writes the designer .resx a form's InitializeComponent reads, where the first commit has none.

Usage: tools/gen_resx.py FILE.cs...   (writes FILE.resx beside each file that reads resources)

Each resources.GetObject("key") gets a value of the type its cast names (value types must be
present or the unboxing cast throws); each ".Text" key gets a text made from the control's name.
Controls are stacked top to bottom so that a form shows every control. Existing .resx files are
left as they are.
"""
import html, os, re, sys

CAST = re.compile(r'\(\(?\s*([A-Za-z_.]+)\s*\)\s*\(?\s*resources\.GetObject\("([^"]+)"\)')
GETSTRING = re.compile(r'resources\.GetString\("([^"]+)"\)')
APPLY = re.compile(r'resources\.ApplyResources\(\s*this(?:\.([A-Za-z_0-9]+))?\s*,\s*"([^"]+)"')
NEW = re.compile(r'this\.([A-Za-z_0-9]+)\s*=\s*new\s+([A-Za-z_.]+)\s*\(')

WF = 'System.Windows.Forms'
DR = 'System.Drawing'
ENUMS = {
    'AnchorStyles': (WF, 'Top, Left'), 'DockStyle': (WF, 'None'), 'RightToLeft': (WF, 'No'),
    'ImeMode': (WF, 'NoControl'), 'FlatStyle': (WF, 'Standard'), 'HorizontalAlignment': (WF, 'Left'),
    'Appearance': (WF, 'Normal'), 'ScrollBars': (WF, 'None'), 'FormStartPosition': (WF, 'CenterParent'),
    'ListViewAlignment': (WF, 'Top'), 'LeftRightAlignment': (WF, 'Left'), 'Shortcut': (WF, 'None'),
    'Orientation': (WF, 'Horizontal'), 'PictureBoxSizeMode': (WF, 'Normal'), 'TabAppearance': (WF, 'Normal'),
    'TabAlignment': (WF, 'Top'), 'ContentAlignment': (DR, 'TopLeft'),
}
TRUE_BOOLS = ('Enabled', 'Visible', 'TabStop', 'ShowToolTips', 'FullRowSelect', 'HideSelection',
              'AutoCheck', 'UseMnemonic', 'ShowPlusMinus', 'ShowLines', 'ShowRootLines', 'Scrollable',
              'ControlBox', 'MaximizeBox', 'MinimizeBox', 'ShowInTaskbar', 'WordWrap', 'LabelWrap')


def words(name):
    name = re.sub(r'^(m_|m(?=[A-Z])|_)', '', name)
    name = re.sub(r'^(btn|lbl|label|txt|text|chk|cb|cmb|combo|rb|radio|grp|group|pnl|panel|lv|list|tb)(?=[A-Z0-9])', '', name, flags=re.I)
    name = re.sub(r'\d+$', '', name)
    parts = re.findall(r'[A-Z]+(?![a-z])|[A-Z]?[a-z]+|\d+', name)
    return ' '.join(parts).capitalize() if parts else ''


def value_for(cast, key, index, kinds):
    ctl, _, prop = key.rpartition('.')
    short = cast.split('.')[-1]
    kind = kinds.get(ctl, '')
    if short == 'bool':
        return None, 'True' if prop in TRUE_BOOLS else 'False'
    if short == 'int':
        # ItemHeight 15: under Mono a drop-down whose items are lower than the font's text draws none.
        fixed = {'MaxLength': '32767', 'Maximum': '100', 'ImageIndex': '-1', 'ItemHeight': '15', 'Width': '120'}
        return 'System.Int32, mscorlib', fixed.get(prop, str(index))
    if short == 'char':
        return 'System.Char, mscorlib', None
    if short == 'Size':
        if prop in ('AutoScrollMargin', 'AutoScrollMinSize', 'DockPadding'):
            return DR + '.Size, System.Drawing', '0, 0'
        if ctl == '$this' and prop == 'AutoScaleBaseSize':
            return DR + '.Size, System.Drawing', '5, 13'
        if ctl == '$this':
            return DR + '.Size, System.Drawing', '640, 480'
        if 'Button' in kind:
            return DR + '.Size, System.Drawing', '88, 23'
        if any(k in kind for k in ('List', 'Tree', 'Panel', 'Group', 'Tab', 'View', 'Grid')):
            return DR + '.Size, System.Drawing', '400, 150'
        return DR + '.Size, System.Drawing', '240, 20'
    if short == 'Point':
        return DR + '.Point, System.Drawing', '8, %d' % (8 + 26 * index)
    if short in ENUMS:
        ns, v = ENUMS[short]
        asm = 'System.Drawing' if ns == DR else WF
        return '%s.%s, %s' % (ns, short, asm), v
    if short == 'LinkArea':
        return WF + '.LinkArea, ' + WF, '0, 0'
    return '', None   # a reference type: no entry, GetObject gives null


def generate(path):
    src = open(path, encoding='utf-8', errors='replace').read()
    if 'resources.' not in src:
        return
    out = os.path.splitext(path)[0] + '.resx'
    if os.path.exists(out):
        return
    kinds = {m.group(1): m.group(2).split('.')[-1] for m in NEW.finditer(src)}
    entries, seen, order = [], set(), {}
    def idx(key):
        ctl = key.rpartition('.')[0]
        return order.setdefault(ctl, len(order))
    for m in CAST.finditer(src):
        cast, key = m.groups()
        if key in seen:
            continue
        seen.add(key)
        typ, val = value_for(cast, key, idx(key), kinds)
        if typ == 'System.Char, mscorlib':
            # An empty value converts to '\0' (no mask); a password box masks with '*'.
            mask = '*' if 'assword' in key.rpartition('.')[0] else ''
            entries.append('  <data name="%s" type="System.Char, mscorlib"><value>%s</value></data>' % (html.escape(key), mask))
        elif val is not None:
            t = ' type="%s"' % typ if typ else ' type="System.Boolean, mscorlib"'
            entries.append('  <data name="%s"%s><value>%s</value></data>' % (html.escape(key), t, val))
    for m in GETSTRING.finditer(src):
        key = m.group(1)
        if key in seen:
            continue
        seen.add(key)
        if key.endswith('.Text'):
            ctl = key[:-5]
            text = words(ctl if ctl != '$this' else os.path.splitext(os.path.basename(path))[0])
            entries.append('  <data name="%s" xml:space="preserve"><value>%s</value></data>' % (html.escape(key), html.escape(text)))
    for m in APPLY.finditer(src):
        ctl, name = m.groups()
        i = idx(name + '.x')
        kind = kinds.get(ctl or '', '')
        if name + '.Text' not in seen and ctl and kind not in ('ImageList', 'Timer', 'ToolTip', 'ContextMenu', 'ErrorProvider', 'HelpProvider'):
            seen.add(name + '.Text')
            entries.append('  <data name="%s.Text" xml:space="preserve"><value>%s</value></data>' % (html.escape(name), html.escape(words(name))))
        if ctl and name + '.Location' not in seen and kind not in ('ImageList', 'Timer', 'ToolTip', 'ContextMenu', 'MenuItem', 'ColumnHeader', 'ErrorProvider', 'HelpProvider'):
            seen.add(name + '.Location')
            _, loc = value_for('Point', name + '.Location', i, kinds)
            typ, size = value_for('Size', name + '.Size', i, kinds)
            entries.append('  <data name="%s.Location" type="System.Drawing.Point, System.Drawing"><value>%s</value></data>' % (html.escape(name), loc))
            entries.append('  <data name="%s.Size" type="System.Drawing.Size, System.Drawing"><value>%s</value></data>' % (html.escape(name), size))
    if not entries:
        return
    with open(out, 'w', encoding='utf-8') as f:
        f.write('<?xml version="1.0" encoding="utf-8"?>\n<root>\n'
                '  <resheader name="resmimetype"><value>text/microsoft-resx</value></resheader>\n'
                '  <resheader name="version"><value>2.0</value></resheader>\n'
                '  <resheader name="reader"><value>System.Resources.ResXResourceReader, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>\n'
                '  <resheader name="writer"><value>System.Resources.ResXResourceWriter, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>\n'
                + '\n'.join(entries) + '\n</root>\n')


if __name__ == '__main__':
    for p in sys.argv[1:]:
        generate(p)
