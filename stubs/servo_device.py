#!/usr/bin/env python3
"""Stand-in for the servo or stepper-motor controller (a device, not rebuilt here).

servo_device.py TYPE LINK [KC [N]]
TYPE 1 is a servo controller, 2 a stepper controller. The stand-in opens its own pseudo-terminal,
links LINK to it and talks to the program there, as the controller does on its serial line:
- 0x7f: stops streaming and, 60 ms later, sends its 10 settings bytes; then streams again.
- a frame, starting with the save flag 0 or 255: 11 bytes (servo) or 5 (stepper), taken by
  position and kept.
- a servo streams about 1000 error bytes a second, only while fewer than 2048 wait unread. With the
  kept gain below KC (default 150) the axis is still: zeros. At or above KC it oscillates: 40 for N
  samples (default 15), 0 for N, 255-40 for N, 0 for N, over and over.
It writes one line to stderr for each request and frame it takes.
"""
import array
import fcntl
import os
import select
import sys
import termios
import time
import tty

AMPLITUDO = 40
PUFFER_HATAR = 2048


def naplo(szoveg):
    sys.stderr.write("servo_device %s: %s\n" % (sys.argv[2], szoveg))
    sys.stderr.flush()


def varakozo(fd):
    db = array.array("i", [0])
    fcntl.ioctl(fd, termios.FIONREAD, db)
    return db[0]


def main():
    tipus = int(sys.argv[1])
    link = sys.argv[2]
    kc = int(sys.argv[3]) if len(sys.argv) > 3 else 150
    n = int(sys.argv[4]) if len(sys.argv) > 4 else 15

    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)

    if tipus == 1:
        # ap, ad, ai, alap, pf, frame byte 6, encoder (0 = 2X), type, interval, PWM limit
        beall = [20, 30, 40, 50, 60, 0, 0, 1, 50, 200]
        hossz = 11
    else:
        # step-in current, stall current, microstep code (1 = half), leeprom flag, ..., type
        beall = [32, 16, 1, 255, 0, 0, 0, 2, 0, 0]
        hossz = 5
    keret = None
    minta = 0
    kezdet = time.monotonic()
    kuldott = 0

    while True:
        r, _, _ = select.select([master], [], [], 0.01)
        if r:
            for b in os.read(master, 256):
                if keret is not None:
                    keret.append(b)
                    if len(keret) == hossz:
                        if tipus == 1:
                            beall[0:5] = keret[1:6]
                            beall[5] = keret[6]
                            beall[6] = keret[7]
                            beall[8] = keret[8]
                            beall[9] = keret[10]
                        else:
                            beall[0:4] = keret[1:5]
                        naplo("frame %s" % " ".join(str(x) for x in keret))
                        keret = None
                elif b == 0x7F:
                    time.sleep(0.06)
                    os.write(master, bytes(beall))
                    naplo("request 0x7f, reply %s" % " ".join(str(x) for x in beall))
                    kezdet, kuldott = time.monotonic(), 0
                elif b in (0, 255):
                    keret = [b]
        if tipus != 1:
            continue
        esedekes = int((time.monotonic() - kezdet) * 1000) - kuldott
        if esedekes <= 0:
            continue
        if varakozo(slave) >= PUFFER_HATAR:
            kezdet, kuldott = time.monotonic(), 0
            continue
        adat = bytearray()
        for _ in range(min(esedekes, 100)):
            if beall[0] >= kc:
                adat.append([AMPLITUDO, 0, 255 - AMPLITUDO, 0][(minta // n) % 4])
            else:
                adat.append(0)
            minta += 1
        os.write(master, adat)
        kuldott += len(adat)


if __name__ == "__main__":
    main()
