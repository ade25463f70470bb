#!/usr/bin/env python3
# Stand-in for the bridge (stubs/SR715): a simulated SR715 LCR meter on a pseudo-terminal, for
# 003 Nova1200's clsBridge (eBridgeModel.StandardRegisterSCM9B5321). The pseudo-terminal is linked
# as SR715_LINK (default /dev/ttyUSB90) so that SerialPort.GetPortNames lists it. It answers *IDN?,
# *ESE?, STRT; *WAI;XALL? with "capacitance,D" and the *CAL? steps with their status; the other
# set-up commands are taken without a reply. Settings, from the environment:
#   SR715_CAPACITANCE  farads (default 1.5E-10)
#   SR715_D            D values, comma-separated, served one per reading, the last one repeating
#                      (default 0.00150); *RST starts the list again
#   SR715_D_STEP       D added after each reading, on top of the list (default 0)
#   SR715_CAL          the statuses of *CAL?0, *CAL?1 and *CAL?2 (default "0,0,0"; 0 passes)
# Stop it with SIGTERM or SIGINT; the link is removed.
import os, signal, sys, tty

link = os.environ.get("SR715_LINK", "/dev/ttyUSB90")
capacitance = float(os.environ.get("SR715_CAPACITANCE", "1.5E-10"))
d_values = [float(v) for v in os.environ.get("SR715_D", "0.00150").split(",")]
readings = 0
d_step = float(os.environ.get("SR715_D_STEP", "0"))
cal = os.environ.get("SR715_CAL", "0,0,0").split(",")

master, slave = os.openpty()
tty.setraw(slave)
if os.path.lexists(link):
    os.remove(link)
os.symlink(os.ttyname(slave), link)


def stop(*_):
    if os.path.islink(link):
        os.remove(link)
    sys.exit(0)


signal.signal(signal.SIGTERM, stop)
signal.signal(signal.SIGINT, stop)
print(link, flush=True)


def answer(command):
    global readings
    if command == "*IDN?":
        return "StanfordResearchSystems,SR715,sim,1.0"
    if command == "*ESE?":
        return "0"
    if command == "*RST":
        readings = 0
        return None
    if command.endswith("XALL?"):
        d = d_values[min(readings, len(d_values) - 1)] + readings * d_step
        reply = "%.4E,%.5f" % (capacitance, d)
        readings += 1
        return reply
    for step, name in enumerate(("*CAL?0", "*CAL?1", "*CAL?2")):
        if command == name:
            return cal[step].strip() if step < len(cal) else "0"
    return None


buffer = b""
while True:
    buffer += os.read(master, 1024)
    while b"\n" in buffer:
        line, buffer = buffer.split(b"\n", 1)
        reply = answer(line.decode("ascii", "replace").strip())
        if reply is not None:
            os.write(master, (reply + "\r\n").encode("ascii"))
