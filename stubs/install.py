#!/usr/bin/env python3
# Stand-in for the Windows installer, which is not part of this repository.
# Copies src/Resource into the data folder, leaves the install_<language> and region_<region>
# markers that MainForm.CheckProgrammerLanguage reads at the next start, and stores the first
# superadmin password as PassWord keeps it (settings tag PASSWORD_LEVEL_2, SHA-256 hex).
# Usage: python3 stubs/install.py <superadmin password> [region] [language]
import hashlib, os, shutil, sys
import xml.etree.ElementTree as ET

password = sys.argv[1]
region = sys.argv[2] if len(sys.argv) > 2 else "EU"
language = sys.argv[3] if len(sys.argv) > 3 else "en-GB"

# Environment.SpecialFolder.CommonApplicationData is /usr/share under Mono.
data_dir = os.path.join("/usr/share", "JALRALIA NOVO", "NEO 2G Programmer")
source = os.path.join(os.path.dirname(os.path.abspath(__file__)), "..", "src", "Resource")
shutil.copytree(source, os.path.join(data_dir, "Resource"), dirs_exist_ok=True)
for marker in ("install_" + language, "region_" + region):
    open(os.path.join(data_dir, marker), "w").close()

settings = os.path.join(data_dir, "configdata.xml")
tree = ET.parse(settings) if os.path.exists(settings) else ET.ElementTree(ET.Element("Data"))
root = tree.getroot()
# A new installation reads the markers again at its first start.
for element in root.findall("PROGRAM_STARTED_ONCE"):
    root.remove(element)
element = root.find("PASSWORD_LEVEL_2")
if element is None:
    element = ET.SubElement(root, "PASSWORD_LEVEL_2")
element.text = hashlib.sha256(password.encode("utf-8")).hexdigest()
tree.write(settings, encoding="utf-8", xml_declaration=True)
