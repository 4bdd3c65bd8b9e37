#!/usr/bin/env python3
"""Lists {Binding} paths in the UI's XAML whose first segment names no public property of the view's
DataContext type (or its bases). The DataContext type comes from the code-behind
(GetService(typeof(X))) or from DialogService.Register<X, View>(). Bindings with Source, ElementName or
RelativeSource, and bindings inside templates, columns or under an element that sets its own
DataContext, are skipped. Usage: tools/check-bindings.py [checkout]  (exit 1 when something is listed)"""
import glob, os, re, sys
import xml.etree.ElementTree as ET

root = sys.argv[1] if len(sys.argv) > 1 else os.path.join(os.path.dirname(__file__), '..')
ui = os.path.join(root, '001_TELVANORTDLControlUI', 'src')
sources = {f: open(f, encoding='utf-8-sig').read() for f in glob.glob(os.path.join(ui, '**', '*.cs'), recursive=True)}

members, bases = {}, {}
for text in sources.values():
    for m in re.finditer(r'\bclass\s+(\w+)(?:<[^>]*>)?\s*(?::\s*([\w.]+))?', text):
        bases.setdefault(m.group(1), m.group(2))
    for cls in re.split(r'(?=\bclass\s+\w+)', text)[1:]:
        name = re.match(r'class\s+(\w+)', cls).group(1)
        members.setdefault(name, set()).update(
            re.findall(r'public\s+(?:(?:override|virtual|new|static|abstract|sealed|readonly)\s+)*[\w<>\[\],.?() ]+?\s+(\w+)\s*(?:\{|=>)', cls))
KNOWN = {'ObservableRecipient': {'IsActive'}}

def public_members(cls):
    found = set()
    while cls:
        found |= members.get(cls, set()) | KNOWN.get(cls, set())
        cls = bases.get(cls)
    return found

context = {}
for f, text in sources.items():
    if f.endswith('.xaml.cs'):
        m = re.search(r'GetService\(typeof\((\w+)\)\)', text)
        if m and 'DataContext' in text:
            context[os.path.basename(f)[:-3]] = m.group(1)
    for vm, view in re.findall(r'Register<(\w+),\s*(?:[\w]+\.)*(\w+)>', text):
        context.setdefault(view + '.xaml', vm)

SKIP = ('DataTemplate', 'Columns', 'ItemContainerStyle', 'Style', 'ControlTemplate')
problems = 0
for f in sorted(glob.glob(os.path.join(ui, '**', '*.xaml'), recursive=True)):
    vm = context.get(os.path.basename(f))
    if not vm or vm not in members:
        continue
    names = public_members(vm)

    def walk(el, skip):
        global problems
        tag = el.tag.split('}')[-1]
        for attr, value in el.attrib.items():
            for b in re.findall(r'\{Binding\s*([^}]*)\}', value):
                if skip or re.search(r'\b(Source|ElementName|RelativeSource)\s*=', b):
                    continue
                m = re.match(r'(?:Path\s*=\s*)?([\w]+)', b.strip())
                if m and '=' not in b.split(',')[0] or (m and b.strip().startswith('Path')):
                    if m.group(1) not in names:
                        problems += 1
                        print(f'{os.path.relpath(f, root)}: {attr}="{value}": {vm} has no public {m.group(1)}')
        sets_context = any(a.split('}')[-1] == 'DataContext' for a in el.attrib)
        for child in el:
            walk(child, skip or tag.endswith(SKIP) or '.' in tag and tag.split('.')[-1].endswith(SKIP) or sets_context)
    try:
        tree = ET.parse(f).getroot()
    except ET.ParseError as e:
        print(f'{f}: {e}'); problems += 1; continue
    walk(tree, False)
sys.exit(1 if problems else 0)
