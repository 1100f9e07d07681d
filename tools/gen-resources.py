#!/usr/bin/env python3
"""Writes the Resource.designer.cs of each Android part from its Resources/ folder.

Debian's aapt cannot compile the layouts here (no android.jar), so the Resource classes that the
code names are made by this script and committed, as Xamarin projects keep Resource.designer.cs.

Every (type, name) found in any part's Resources/ gets one value across the whole tree (like
Android's merged R), so a library's class and the app's class agree. Values pinned in a
values/public.xml keep their number; values held by hand-kept designers are not handed out again.

Usage: python3 tools/gen-resources.py            (writes every part listed in PARTS)
       python3 tools/gen-resources.py --check    (fails if a committed designer is out of date)
"""
import os
import re
import sys
import xml.etree.ElementTree as ET

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))

# part folder -> (namespaces of its Resource classes, first one the full class, the others
# subclasses of it; parts whose resources the class also covers)
COMPETE_LIBS = ['030_CyleRaActivityFeedDroid', '079_CyleRa', '016_CyleRaMobileAppThemeDroid',
                '045_CyleRaMobileAppStyleDroid', '052_CyleRaMobileNetworkImageDroid',
                '057_CyleraMobileServicesAuthenticati']
COURSE_LIBS = ['024_CyleRaCoursePlayDroid', '034_CyleRaCheckout', '061_CyleraMobileTeetimeResultDroid',
               '073_CyleraSmartPlayDroid', '057_CyleraMobileServicesAuthenticati',
               '090_CyleRaMobileQuickLinksDroid', '004_CyleRaMobileQuickLinksDroid',
               '045_CyleRaMobileAppStyleDroid', '052_CyleRaMobileNetworkImageDroid',
               '016_CyleRaMobileAppThemeDroid', '079_CyleRa', '030_CyleRaActivityFeedDroid']
PARTS = {
    '038_CyleRaCompeteDroid': (['CyleRa.Compete.Droid'], COMPETE_LIBS),
    '043_CyleRaDroid': (['CyleRa.Droid', 'CyleRa', 'CyleRa.Mobile.Rewards.Droid'], COURSE_LIBS),
    '030_CyleRaActivityFeedDroid': (['CyleRa.ActivityFeed.Droid'], []),
    '079_CyleRa': (['CyleRa.Social.Droid'], []),
    '024_CyleRaCoursePlayDroid': (['CyleRa.CoursePlay.Droid'], []),
    '034_CyleRaCheckout': (['CyleRa.Checkout.Droid'], []),
    '061_CyleraMobileTeetimeResultDroid': (['Cylera.Mobile.TeetimeResult.Droid'], []),
    '073_CyleraSmartPlayDroid': (['Cylera.Smart.Play.Droid', 'Smartplay.Droid'], []),
    '057_CyleraMobileServicesAuthenticati': (['Cylera.Mobile.Services.Authentication.Droid'], []),
    '090_CyleRaMobileQuickLinksDroid': (['CyleRa.Mobile.QuickLinks.Droid'], []),
    '004_CyleRaMobileQuickLinksDroid': (['CyleRa.Mobile.QuickLinks.Droid'], []),
    '045_CyleRaMobileAppStyleDroid': (['CyleRa.Mobile.AppStyle.Droid'], []),
    '052_CyleRaMobileNetworkImageDroid': (['CyleRa.Mobile.NetworkImage.Droid'], []),
    '016_CyleRaMobileAppThemeDroid': (['CyleRa.Mobile.AppTheme.Droid'], []),
}
# designers kept by hand: their values are not handed out again
HAND_KEPT = ['032_CyleraAmazingViewsDroid/src/Resource.designer.cs',
             '023_CyleRaMobileSalesforceDroid/src/Resource.Designer.cs']

# nested class -> type byte (0x7FTTNNNN)
TYPES = ['Attribute', 'Drawable', 'Mipmap', 'Layout', 'Animation', 'Animator', 'Xml', 'Font', 'Raw',
         'Array', 'Boolean', 'Color', 'Dimension', 'Id', 'Integer', 'Menu', 'Plurals', 'String',
         'Style', 'Interpolator', 'Transition']
TYPE_BYTE = {t: i + 1 for i, t in enumerate(TYPES)}
AAPT_TYPE = {'attr': 'Attribute', 'drawable': 'Drawable', 'mipmap': 'Mipmap', 'layout': 'Layout',
             'anim': 'Animation', 'animator': 'Animator', 'xml': 'Xml', 'font': 'Font', 'raw': 'Raw',
             'array': 'Array', 'string-array': 'Array', 'integer-array': 'Array', 'bool': 'Boolean',
             'color': 'Color', 'dimen': 'Dimension', 'id': 'Id', 'integer': 'Integer', 'menu': 'Menu',
             'plurals': 'Plurals', 'string': 'String', 'style': 'Style',
             'interpolator': 'Interpolator', 'transition': 'Transition'}
ANDROID_NS = '{http://schemas.android.com/apk/res/android}'
ID_RE = re.compile(r'@\+id/([A-Za-z0-9_.]+)')


KEYWORDS = set('abstract as base bool break byte case catch char checked class const continue decimal default '
               'delegate do double else enum event explicit extern false finally fixed float for foreach goto if '
               'implicit in int interface internal is lock long namespace new null object operator out override '
               'params private protected public readonly ref return sbyte sealed short sizeof stackalloc static '
               'string struct switch this throw true try typeof uint ulong unchecked unsafe ushort using virtual '
               'void volatile while'.split())


def field(name):
    return name.replace('.', '_')


def ident(name):
    return '@' + name if name in KEYWORDS else name


def read_part(part):
    """Returns ({type: set(names)}, {styleable: [attr names]}, {(type, name): pinned value})."""
    res = {t: set() for t in TYPES}
    styleables = {}
    pins = {}
    base = os.path.join(ROOT, part, 'Resources')
    if not os.path.isdir(base):
        return res, styleables, pins
    for folder in sorted(os.listdir(base)):
        path = os.path.join(base, folder)
        if not os.path.isdir(path):
            continue
        kind = folder.split('-')[0]
        for fn in sorted(os.listdir(path)):
            fp = os.path.join(path, fn)
            name = fn.split('.')[0]
            if kind == 'values':
                read_values(fp, res, styleables, pins)
                continue
            if kind == 'color':
                res['Color'].add(name)
            elif kind in AAPT_TYPE:
                res[AAPT_TYPE[kind]].add(name)
            else:
                continue
            if kind in ('layout', 'menu', 'drawable', 'xml', 'anim', 'animator', 'transition'):
                with open(fp, encoding='utf-8') as f:
                    res['Id'].update(ID_RE.findall(f.read()))
    return res, styleables, pins


def read_values(fp, res, styleables, pins):
    root = ET.parse(fp).getroot()
    for el in root:
        tag, name = el.tag, el.get('name')
        if name is None:
            continue
        if tag == 'public':
            pins[(AAPT_TYPE[el.get('type')], field(name))] = int(el.get('id'), 16)
            continue
        if tag == 'item':
            tag = el.get('type')
        if tag == 'declare-styleable':
            attrs = [a.get('name') for a in el if a.tag == 'attr']
            styleables[name] = attrs
            res['Attribute'].update(a for a in attrs if not a.startswith('android:'))
            continue
        if tag in AAPT_TYPE:
            res[AAPT_TYPE[tag]].add(field(name))


def allocate(parts_data, reserved):
    """One value per (type, name) across the tree, in a fixed order: pins first, then by name."""
    values = {}
    used = set(reserved)
    for data in parts_data.values():
        for key, v in data[2].items():
            values[key] = v
            used.add(v)
    names = {t: set() for t in TYPES}
    for data in parts_data.values():
        for t in TYPES:
            names[t] |= data[0][t]
    for t in TYPES:
        n = 0
        for name in sorted(names[t]):
            if (t, name) in values:
                continue
            while True:
                v = 0x7F000000 | (TYPE_BYTE[t] << 16) | n
                n += 1
                if v not in used:
                    break
            values[(t, name)] = v
            used.add(v)
    return values


def render(namespaces, res, styleables, values):
    out = ['#pragma warning disable 1591', '//------------------------------------------------------------------------------',
           '// <auto-generated>', '//     Made by tools/gen-resources.py from this part\'s Resources/ folder.',
           '//     Run the script again after changing a resource.', '// </auto-generated>',
           '//------------------------------------------------------------------------------', '']
    primary = namespaces[0]
    out += ['namespace %s {' % primary, '\t', '\t', '\t/// <summary>All application resource identifiers.</summary>',
            '\t[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]',
            '\tpublic class Resource {', '\t\t', '\t\tstatic Resource() {',
            '\t\t\tglobal::Android.Runtime.ResourceIdManager.UpdateIdValues();', '\t\t}']
    kinds = [t for t in TYPES if res[t]] + (['Styleable'] if styleables else [])
    for t in sorted(kinds):
        out += ['\t\t', '\t\tpublic class %s {' % t]
        if t == 'Styleable':
            for s in sorted(styleables):
                attrs = sorted(styleables[s], key=lambda a: values.get(('Attribute', a), 0x01010000))
                ids = [values[('Attribute', a)] for a in attrs]
                out += ['\t\t\t', '\t\t\t// aapt resource value: { %s }' % ','.join('0x%X' % v for v in ids),
                        '\t\t\tpublic static int[] %s = new int[] {' % field(s)]
                out += ['\t\t\t\t\t%d%s' % (v, ',' if i < len(ids) - 1 else '};') for i, v in enumerate(ids)]
                if not ids:
                    out[-1] = '\t\t\tpublic static int[] %s = new int[0];' % field(s)
                for i, a in enumerate(attrs):
                    out += ['\t\t\t', '\t\t\t// aapt resource value: %d' % i,
                            '\t\t\tpublic static int %s_%s = %d;' % (field(s), field(a.replace(':', '_')), i)]
        else:
            for name in sorted(res[t]):
                v = values[(t, name)]
                out += ['\t\t\t', '\t\t\t// aapt resource value: 0x%X' % v, '\t\t\tpublic static int %s = %d;' % (ident(name), v)]
        out += ['\t\t\t', '\t\t\tstatic %s() {' % t, '\t\t\t\tglobal::Android.Runtime.ResourceIdManager.UpdateIdValues();',
                '\t\t\t}', '\t\t\t', '\t\t\tprivate %s() {' % t, '\t\t\t}', '\t\t}']
    out += ['\t}', '}']
    for ns in namespaces[1:]:
        out += ['', 'namespace %s {' % ns, '\t', '\t/// <summary>The resource identifiers of %s, under the name this code uses.</summary>' % primary,
                '\tpublic class Resource : global::%s.Resource {' % primary, '\t}', '}']
    out += ['#pragma warning restore 1591', '']
    return '\n'.join(out)


def main():
    check = '--check' in sys.argv
    reserved = set()
    for hk in HAND_KEPT:
        fp = os.path.join(ROOT, hk)
        if os.path.exists(fp):
            with open(fp, encoding='utf-8-sig') as f:
                reserved.update(int(v) for v in re.findall(r'=\s*(\d{10})\s*;', f.read()))
    tree = sorted(d for d in os.listdir(ROOT) if os.path.isdir(os.path.join(ROOT, d, 'Resources')))
    data = {d: read_part(d) for d in tree}
    values = allocate(data, reserved)
    stale = []
    for part, (namespaces, libs) in sorted(PARTS.items()):
        if part not in data:
            continue
        res = {t: set(data[part][0][t]) for t in TYPES}
        styleables = dict(data[part][1])
        for lib in libs:
            if lib in data:
                for t in TYPES:
                    res[t] |= data[lib][0][t]
                styleables.update(data[lib][1])
        text = render(namespaces, res, styleables, values)
        fp = os.path.join(ROOT, part, 'src', 'Resource.designer.cs')
        old = open(fp, encoding='utf-8', newline='').read() if os.path.exists(fp) else None
        if old != text:
            stale.append(fp)
            if not check:
                with open(fp, 'w', encoding='utf-8', newline='') as f:
                    f.write(text)
    for fp in stale:
        print(('out of date: ' if check else 'wrote ') + os.path.relpath(fp, ROOT))
    return 1 if check and stale else 0


if __name__ == '__main__':
    sys.exit(main())
